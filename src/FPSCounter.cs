/*
 * Once per second, shows the number of frames counted in that second on the label. When the fps
 * differs by more than 6 from the last value that changed the setting, it sets the static quality:
 * above 25 gives 1, above 18 gives 2, above 8 gives 3, otherwise 4. For example, 20 fps gives 2.
 */
using UnityEngine;

public class FPSCounter : MonoBehaviour
{
    private int frameCount = 0;
    private float nextUpdate = 0;
    private float fps = 0;
    private float updateRate = 1;
    public TextMesh fpsCounterLbl;
	private int ctd = 0;
    private float oldFps = 0;
    public static int quality = 1;

	void Start()
	{

	}
	
	void Update()
	{

		// Measure average frames per second
		frameCount++;		
		if (Time.time > nextUpdate) 
		{
			ctd++;
			nextUpdate = Time.time + 1/updateRate;
			fps = frameCount * updateRate;
			frameCount = 0;
            fpsCounterLbl.text = "" + fps;

            float dif = Mathf.Abs(fps - oldFps);

            if (dif > 6)
            {
                quality = fps > 25 ? 1 : fps > 18 ? 2 : fps > 8 ? 3 : 4;
                oldFps = fps;
            }
		}
	}
}
