/*
 * A camera overlay that, on every repaint, finds all objects tagged tagToFind and draws the arrow
 * texture for each one. A target offset off-screen or behind the camera gets an arrow pinned to
 * the screen edge and turned toward it. A target on screen gets an arrow hovering beside it, if
 * hoverOnScreen is set. Start checks for a Camera and a texture and sets errorless, which gates
 * all drawing. OnGUI refreshes the center, slope and half-size fields that ProjectToEdge reads.
 */
using UnityEngine;

public class RadarArrows : MonoBehaviour
{
    public Texture arrow;
    public float size = 30;
    public string tagToFind = "Enemy";
    public bool hoverOnScreen = true;
    /// <summary>
    /// World units the target point is shifted along the hover direction before it is projected.
    /// </summary>
    public float distanceAbove = 20;
    /// <summary>
    /// Width, in viewport units, of the centered square in which targets behind the camera are not
    /// drawn.
    /// </summary>
    public float blindSpot = 0.5f;
    public float hoverAngle = 270;
    float xCenter;
    float yCenter;
    float halfSize;
    float screenSlope;
    bool errorless;
    Camera cam;
    public void  Start (){
        Camera attachedCam = (Camera)gameObject.GetComponent(typeof(Camera));
      if (gameObject.GetComponent(typeof(Camera)))
       {
            cam = attachedCam;
            if(arrow != null)
                errorless = true;
            else
            {
                Debug.Log("Please attach an arrow texture to the RadarArrow script.");
                errorless = false;
            }
       }
       else
       {
            Debug.Log("RadarArrows must be attach to a camera.");
            errorless = false;
       }
    }
    public void  OnGUI (){
        if(Event.current.type.Equals(EventType.Repaint) && errorless)
        {
            xCenter = cam.pixelWidth/2;
            yCenter = cam.pixelHeight/2;
            // Height over width is the slope of the screen diagonal, which ProjectToEdge uses to
            // tell whether a ray from the center leaves through the top and bottom or through the
            // sides.
            screenSlope = cam.pixelHeight/cam.pixelWidth;
            halfSize = size/2;
            GameObject[] enemies = GameObject.FindGameObjectsWithTag(tagToFind);
            foreach (GameObject enemy in enemies)
            {
               // The angle is shifted by 180 before becoming a direction in the camera's right/up
               // plane: the default 270 becomes 90, so cos 0 and sin 1, which is the camera's up.
               float convertedAngle = hoverAngle- 180;
               float radians = convertedAngle*Mathf.Deg2Rad;
               Vector3 hoverVector = cam.transform.right*Mathf.Cos(radians) + cam.transform.up*Mathf.Sin(radians) ;
               Vector3 enemyPos = enemy.transform.position + hoverVector*distanceAbove;
               Vector3 pos = cam.WorldToViewportPoint(enemyPos);
               if(pos.z<0)
               {
                  pos.x = pos.x*-1;
                  pos.y = pos.y*-1;
               }
                   
               // A target is drawn when it is in front of the camera, or when it is behind it with
               // its negated point outside the blindSpot square. With blindSpot 0.5 that square
               // spans 0.25..0.75 on both axes. A z of exactly 0 is never drawn.
               if(pos.z > 0 || (pos.z<0 && (pos.x > 0.5f + blindSpot/2 || pos.x < 0.5f - blindSpot/2 || pos.y < 0.5f - blindSpot/2 || pos.y > 0.5f + blindSpot/2)))
               {
                     float xLoc = pos.x*cam.pixelWidth;
                     // GUI y grows downward, so viewport y is flipped: y 0.25 on a 400 px high
                     // view becomes 300.
                     float yLoc = cam.pixelHeight - pos.y*cam.pixelHeight;
                    
                       // Only targets in front of the camera and strictly inside the pixel
                       // rectangle skip the edge arrow.
                       if (!(pos.z > 0 && (xLoc > 0) && (yLoc < cam.pixelHeight) && (yLoc > 0) && (xLoc < cam.pixelWidth)))
                     {
                           float tempAngle = CalculateAngle(cam.pixelWidth / 2, cam.pixelHeight / 2, xLoc, yLoc);
                           Vector2 projection = ProjectToEdge(xLoc, yLoc);
                           // RotateAroundPivot changes GUI.matrix; the opposite rotation after
                           // drawing undoes it, so later arrows are not turned.
                           GUIUtility.RotateAroundPivot(tempAngle, projection);
                           Graphics.DrawTexture(new Rect(projection.x - halfSize, projection.y - halfSize, size, size), arrow);
                           GUIUtility.RotateAroundPivot(-tempAngle, projection);
                     }
                     else if(hoverOnScreen)
                     {
                           // The hover point lies size pixels from the target in the shifted-angle
                           // direction; the sine is subtracted because GUI y grows downward.
                           float hoverDistanceY = Mathf.Sin(radians)*size;
                           float hoverDistanceX = Mathf.Cos(radians)*size;
                           // Turns the arrow by 180 minus the shifted angle about the hover point,
                           // so the default 270 gives 90 degrees.
                           GUIUtility.RotateAroundPivot((-convertedAngle + 180),new Vector2(xLoc+hoverDistanceX,yLoc-hoverDistanceY));
                           Graphics.DrawTexture(new Rect(xLoc+hoverDistanceX, yLoc - hoverDistanceY - halfSize, size ,size), arrow, null);
                           GUIUtility.RotateAroundPivot((convertedAngle - 180),new Vector2(xLoc+hoverDistanceX,yLoc-hoverDistanceY));
                     }
                       
                }

            }
        }
        
    }
    /// <summary>
    /// Returns degrees from point 1 to point 2 in y-down GUI space. Atan of dy/dx covers -90..90,
    /// and 180 is added when dx is negative: (0,0) to (-1,0) gives 0 + 180 = 180. A dx of 0 with
    /// nonzero dy makes the ratio infinite, so atan yields ±90.
    /// </summary>
    public float  CalculateAngle (float x1, float y1, float x2, float y2){
        float opposite = x2 - x1;
        float adjacent = y2 - y1;
        float tangent = Mathf.Atan(adjacent/opposite);
        float angle = (tangent*180)/Mathf.PI;
        if(opposite<0)
        {
            angle+=180; 
        }
        return angle;
    }
   
    /// <summary>
    /// Slides a point along the ray from the screen center until an arrow of the current size just
    /// touches the screen edge. It uses the center, half-size and slope fields last set in OnGUI.
    /// </summary>
    public Vector2  ProjectToEdge (float x2, float y2){
        //first we need to calculate the slope
        float opposite = x2-(cam.pixelWidth/2);
        float adjacent = y2-(cam.pixelHeight/2);
        float slope = adjacent/opposite;
       
        Vector2 projectedVector = new Vector2(0,0);
        float multiplyer;
        //if line meets the center of the top of bottom of the screen
        if(slope > screenSlope || slope < -screenSlope)
        {
           // Scales the offset so its vertical part reaches yCenter - halfSize: with yCenter 200,
           // halfSize 15 and adjacent -100, 185/-100 = -1.85 is flipped to 1.85, landing at y =
           // 15.
           multiplyer = (yCenter-halfSize)/adjacent;
           if(adjacent<0)
           {
               projectedVector.y = halfSize;
               multiplyer*=-1;
           }
           else 
               projectedVector.y = cam.pixelHeight - halfSize;
           projectedVector.x = xCenter + opposite*multiplyer;
           
           
        }
            //if the line meets the center of the sides of the screen
        else 
        {
            // Same idea for the sides: the horizontal part is scaled to xCenter - halfSize, with
            // the sign flipped when the point lies left of the center.
            multiplyer = (xCenter-halfSize)/opposite;
           if(opposite<0)
           {
               projectedVector.x = halfSize;
               multiplyer*=-1;
           }
           else
               projectedVector.x = cam.pixelWidth - halfSize;
           
           projectedVector.y = yCenter + adjacent*multiplyer;
        }
        return projectedVector;
    }
}
