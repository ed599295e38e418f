/*
 * While the left mouse button is held, applies 1–4 random damage each frame. Every hit spawns
 * blood chunks at random spawn points. Once HP falls to 1 or below, the object is replaced by
 * DeadPrefab.
 */
using UnityEngine;

public class EnemyHealth: MonoBehaviour
{

    public float MaxHP = 100;
    public float HP;
    public bool Invincible = false;
    public GameObject[] BloodChunk;
    public GameObject[] PositionOfBlood;
    public float BloodAmount = 0.5f;
    public Rigidbody DeadPrefab; 
    int coun;
    // Use this for initialization
    public void  Start (){
        HP = MaxHP;
    }
  
    // Update is called once per frame
    public void  Update (){
        if(Input.GetMouseButton(0))
        {
            Damage(Random.Range(1f, 4f));
        }
    }
    public void  Damage (float dam){
        // Objects below 1 HP ignore further hits.
        if (HP >= 1)
        {
            if(!Invincible)
                HP = HP - dam;
            // The loop runs for i = 0, 1, ... while i <= BloodAmount, so the default 0.5 spawns
            // one chunk and a value of 2 would spawn three.
            for (int i = 0; i<= BloodAmount; i++)
            {
                Instantiate (BloodChunk[Random.Range(0,BloodChunk.Length)], PositionOfBlood[Random.Range(0,PositionOfBlood.Length)].transform.position, transform.rotation);
                            
            }
            if (HP <= 1)
            {
                Instantiate(DeadPrefab, transform.position, transform.rotation);
                Destroy(gameObject);
            }
        }
    }
}
