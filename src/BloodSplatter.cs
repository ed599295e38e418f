/*
 * Gives a blood chunk a random push when it spawns and destroys it after TimeToLive seconds. When
 * the chunk hits an object whose tag is in AllowedTags, it spawns a splatter at the contact point
 * and then removes itself. The splatter gets a random size and material, is turned to match the
 * surface, and is parented to the object it hit.
 */
using UnityEngine;

public class BloodSplatter : MonoBehaviour
{
    public Transform BloodSplatterPrefabSmall;
    public Material[] SplatterMaterials;
    public float ChunkSpeed = 10000;

    public float RandomSizeFrom = 0.3f;
    public float RandomSizeTo = 1;
    public float TimeToLive = 1;
    public string[] AllowedTags;
    float Size;
    public void  Start (){
        // Each axis gets its own random force in [-ChunkSpeed, ChunkSpeed].
        gameObject.rigidbody.AddForce(Random.Range(-ChunkSpeed, ChunkSpeed), Random.Range(-ChunkSpeed, ChunkSpeed), Random.Range(-ChunkSpeed, ChunkSpeed));
        Destroy(gameObject,TimeToLive);
    }
    public void  OnCollisionEnter (Collision col){
        foreach(string tag in AllowedTags)
        {
            if (col.gameObject.CompareTag(tag))
            {
                Size = Random.Range(RandomSizeFrom, RandomSizeTo);
                // The scale is set on the prefab reference itself, so the clone made by
                // Instantiate below starts with that scale.
                BloodSplatterPrefabSmall.localScale = new Vector3(Size, Size, Size);
                
                int i = Random.Range(0,SplatterMaterials.Length);
                ContactPoint contact = col.contacts[0];
                // Turns the prefab's up axis onto the surface normal, so a flat splatter lies on
                // the hit surface.
                Quaternion projection = Quaternion.FromToRotation(Vector3.up, contact.normal);
                Transform partical = Instantiate(BloodSplatterPrefabSmall, contact.point, projection) as Transform;
                partical.renderer.material = SplatterMaterials[i];
                // Parenting makes the splatter move with the object it landed on.
                partical.parent = col.transform;
                Destroy(gameObject);
     
                
            }
        }
    }
}
