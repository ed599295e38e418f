/*
 * Moves and turns this object from the keyboard and draws an IMGUI panel. The panel spawns enemies
 * and edits the RadarArrows component on the same object: blind spot and distance above change in
 * steps of 0.1, size in steps of 2, plus the hover toggle and the hover angle slider.
 */
using UnityEngine;

public class ExampleScene : MonoBehaviour
{
    public Transform enemy;
    public void  Update (){
        // Each pair of opposing keys sums to -1, 0 or 1, and halving gives half a unit per frame
        // along the local axis; holding both keys cancels out.
        transform.Translate(Vector3.up * ((Input.GetKey("w") ?1:0) + (Input.GetKey("s") ? -1:0))/2);
        transform.Translate(Vector3.right * ((Input.GetKey("d") ?1:0) + (Input.GetKey("a") ? -1:0))/2);
        transform.Translate(Vector3.forward * ((Input.GetKey("space") ? 1:0) + (Input.GetKey("left alt") ? -1:0))/2);
        // The arrow keys turn one degree per frame: left and right about local Y, up and down
        // about local X.
        transform.Rotate(new Vector3(0,((Input.GetKey("right") ? 1:0) + (Input.GetKey("left") ? -1:0)),0));
        transform.Rotate(new Vector3(((Input.GetKey("down") ? 1:0) + (Input.GetKey("up") ? -1:0)),0,0));
    }
    public void  OnGUI (){
        RadarArrows radarArrows = (RadarArrows)gameObject.GetComponent(typeof(RadarArrows));
        if (GUILayout.Button("Spawn Enemy"))
        {
            // Random.Range with int arguments excludes the upper bound, so X falls in -100..39 and
            // Y and Z in -100..99.
            Instantiate(enemy, new Vector3(Random.Range(-100, 40), Random.Range(-100, 100), Random.Range(-100, 100)), Quaternion.identity);
        }
        GUILayout.Label("Blind Spot");
        GUILayout.BeginHorizontal();
        if (GUILayout.Button("-"))
            radarArrows.blindSpot-=0.1f;
        GUILayout.Label(radarArrows.blindSpot.ToString());
        if (GUILayout.Button("+"))
            radarArrows.blindSpot+=0.1f;
        // Rounding to one decimal place after each step keeps repeated ±0.1 changes from building
        // up float drift in the displayed value.
        radarArrows.blindSpot = Mathf.Round(radarArrows.blindSpot * 10)/10;
        GUILayout.EndHorizontal();
        GUILayout.Label("Distance Above");
        GUILayout.BeginHorizontal();
        if (GUILayout.Button("-"))
            radarArrows.distanceAbove-=0.1f;
        GUILayout.Label(radarArrows.distanceAbove.ToString());
        if (GUILayout.Button("+"))
            radarArrows.distanceAbove+=0.1f;
        radarArrows.distanceAbove = Mathf.Round(radarArrows.distanceAbove * 10)/10;
        GUILayout.EndHorizontal();

        GUILayout.Label("Size");
        GUILayout.BeginHorizontal();
        if (GUILayout.Button("-"))
            radarArrows.size-=2;
        GUILayout.Label(radarArrows.size.ToString());
        if (GUILayout.Button("+"))
            radarArrows.size+=2;
        GUILayout.EndHorizontal();
        
        radarArrows.hoverOnScreen = GUILayout.Toggle(radarArrows.hoverOnScreen,"Hover on-screen");
        GUILayout.Label("Hover Angle");
        radarArrows.hoverAngle = GUILayout.HorizontalSlider(radarArrows.hoverAngle,0,360);
       
    }
}
