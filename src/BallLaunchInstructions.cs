/*
 * Shows a launch hint: an arrow slides down and fades out in a repeating cycle while the
 * instruction texts pulse. Update dereferences arrowRenderer, which is cached only in
 * ResetAppearance, so Start must call it first. On non-mobile platforms the texts are swapped for
 * keyboard instructions.
 */
using UnityEngine;

public class BallLaunchInstructions : MonoBehaviour {
    public Transform arrow;
    public Transform texts;
    public TextMesh text1;
    public TextMesh text2;

    private Renderer arrowRenderer;
    private float tElapsed;
    private float tFade;

    public void ResetAppearance()
    {
        // Restarting tFade at 0 makes Update fade the whole hint back in over one second after
        // each reset.
        tFade = 0.0f;
        arrowRenderer = arrow.renderer;
        arrow.renderer.material.color = new Color(1.0f, 1.0f, 1.0f, 0.0f);
        
        // Iterating a Transform visits its direct children, so each child text is hidden.
        foreach(Transform t in texts) {
            t.renderer.material.color = new Color(1.0f, 1.0f, 1.0f, 0.0f);
        }
    }
    
	// Use this for initialization
	void Start () {
        if (Application.platform != RuntimePlatform.IPhonePlayer && Application.platform != RuntimePlatform.Android) {
            text1.text = "Press and hold the down";
            text2.text = "arrow key and then release";
        }
        
        ResetAppearance();
	}
	
	// Update is called once per frame
	void Update () {
        if (arrowRenderer.enabled) {
            
            if (tFade < 1.0f) {
                tFade += Time.deltaTime;
                if (tFade > 1.0f)
                    tFade = 1.0f;
            }
            
            // Each cycle lasts 1.25 seconds. At t 0.5 the arrow is 12·sin(π/4), about 8.49 units
            // below 2.24765, and its alpha reaches 0 at the end of the cycle.
            tElapsed += Time.deltaTime * 0.8f;
            arrow.position = new Vector3(arrow.position.x, 2.24765f - 12.0f * Mathf.Sin(tElapsed * Mathf.PI * 0.5f), arrow.position.z);
            arrow.renderer.material.color = new Color(1.0f, 1.0f, 1.0f, tFade * (1.0f - tElapsed));
            
            foreach(Transform t in texts) {
                // Text alpha pulses between 0.6 and 1.0 times tFade.
                t.renderer.material.color = new Color(1.0f, 1.0f, 1.0f, tFade * (0.8f + 0.2f * Mathf.Sin(Time.time * 4.0f)));
            }
            
            // Wraps tElapsed back below 1 so the arrow restarts from the top.
            while(tElapsed > 1.0f) {
                tElapsed--;
            }
        }
	}
}
