/*
 * A splatter that starts with a random spin about Y and zero alpha. It fades in at fadeInTime
 * alpha per second until opaque, then fades out at fadeOutTime per second. With SmartDestroy it is
 * destroyed once alpha reaches 0; otherwise it is destroyed after ManualDestroyTime seconds.
 */
using UnityEngine;

public class SplatterInitialization : MonoBehaviour
{
    public float fadeInTime = 1.0f;
    public float fadeOutTime = 0.05f;
    public bool SmartDestroy = false;
    public float ManualDestroyTime = 5;
    bool fadeout;
    public void Start()
    {
        // A random yaw varies the look of copies spawned from the same prefab.
        float angle = Random.value * 360.0f;
        Quaternion rotation = transform.localRotation;
        Vector3 euler = rotation.eulerAngles;
        euler.y = angle;
        rotation.eulerAngles = euler;
        transform.localRotation = rotation;
        Color col = renderer.material.color;
        col.a = 0;
        renderer.material.color = col;
        fadeout = false;
        if (!SmartDestroy)
            Destroy(gameObject, ManualDestroyTime);
    }

    public void Update()
    {
        // Both times act as rates: 1.0 reaches full alpha in about one second, while 0.05 needs
        // about 20 seconds to fade out, longer than the default 5-second ManualDestroyTime. Once
        // this test fails, fadeout stays true from then on.
        if (renderer.material.color.a < 1 && !fadeout)
        {
            float alpha = renderer.material.color.a + Time.deltaTime * fadeInTime;
            Color col = renderer.material.color;
            col.a = alpha;
            renderer.material.color = col;

        }
        else
            fadeout = true;
        if(fadeout)
            if(renderer.material.color.a <= 0)
                {                
                    if(SmartDestroy)
                        Destroy(gameObject);
                }
        if(fadeout)
            {
                float alpha = renderer.material.color.a - Time.deltaTime * fadeOutTime;
                Color col = renderer.material.color;
                col.a = alpha;
                renderer.material.color = col;
                }
        
    }
}
