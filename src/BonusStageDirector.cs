/*
 * Runs the bonus stage countdown, showing whole seconds and tenths, pulsing the digits, ticking in
 * the last ten seconds and fading out in the final second, then asks LevelDirector once to start
 * the next level.
 */
using UnityEngine;

public class BonusStageDirector : MonoBehaviour
{
	public TextMesh titleText;
	public TextMesh dotText;
	public TextMesh secText;
	public TextMesh msText;
	
	public AudioClip sndTick;
	
	private float timeRemaining;
	public float startTimeRemaining = 20.0f;
	private bool isUpdating = true;
	
	
	// Use this for initialization
	void Start()
	{
		timeRemaining = startTimeRemaining;
	}
	
	// Update is called once per frame
	void Update()
	{
		if (isUpdating)
		{
			timeRemaining -= Time.deltaTime;
			if (timeRemaining <= 0.0f)
			{
				// isUpdating is cleared first so StartNextLevel is sent only once.
				isUpdating = false;
				secText.renderer.enabled = false;
				dotText.renderer.enabled = false;
				msText.renderer.enabled = false;
				titleText.renderer.enabled = false;
				GameObject.Find("LevelDirector").SendMessage("StartNextLevel");
			}
			else
			{
				// At 9.47 s, tenths is 94, secText shows 9 and msText 4; the tick plays whenever
				// the seconds text changes while tenths is at 100 or less.
				int tenthsRemaining = (int)(timeRemaining * 10.0f);
				int secRemaining = (int)timeRemaining;
				float fract = timeRemaining - secRemaining;
				Vector3 scale;
				
				string newText = (tenthsRemaining/10).ToString();
				if (newText != secText.text)
				{
					secText.text = newText;
					if (tenthsRemaining <= 100)
					{
						SFXDirector.PlayWithPitch(sndTick, Vector3.zero, 0.9f, 0.5f);
					}
				}
				msText.text = (tenthsRemaining % 10).ToString();
				
				// Pulse during the first half of each second: fract 0.75 gives sin(π/2)·0.5 = 0.5
				// and a scale of 2.5, easing back to 2 near fract 0.5 and 1.0.
				if (fract > 0.5f)
				{
					fract = Mathf.Sin((1.0f - fract) * Mathf.PI * 2.0f) * 0.5f;
					scale = new Vector3(2.0f + fract, 2.0f + fract, 2.0f + fract);
				}
				else
				{
					scale = new Vector3(2.0f, 2.0f, 2.0f);
				}
				
				secText.transform.localScale = scale;
				dotText.transform.localScale = scale;
				msText.transform.localScale = scale;
				
				if (timeRemaining < 1.0f)
				{
					Color c = new Color(1.0f, 1.0f, 1.0f, timeRemaining);
					secText.renderer.material.color = c;
					dotText.renderer.material.color = c;
					msText.renderer.material.color = c;
					titleText.renderer.material.color = c;
				}
			}
		}
	}
}
