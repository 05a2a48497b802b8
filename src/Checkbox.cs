/*
 * A toggle whose state is stored in PlayerPrefs under prefName and shown by swapping between two
 * materials; a click plays a sound, flips the value and saves it as 1 or 0.
 */
using System;
using UnityEngine;

[Serializable]
public class Checkbox : MonoBehaviour
{
	public string prefName;
	public bool defaultValue;
	public Material uncheckedTexture;
	public Material checkedTexture;
	public AudioClip sndMenuPress;
	private bool value;
	public Checkbox()
	{
	}

	public virtual void  Start()
	{
		// HighQuality reads its starting state from ConfigurationDirector instead, although clicks
		// still write to PlayerPrefs.
		if("HighQuality"==prefName)
		{
			value=ConfigurationDirector.GetHighQuality();
		}
		else
		{
			// When nothing is saved, defaultValue is used as 1 or 0.
			value=(PlayerPrefs.GetInt(prefName,(!defaultValue)?0:1))!=0;
		}
		UpdateAppearance();
	}

	public virtual void  OnMouseDown()
	{
		SFXDirector.Play(sndMenuPress,transform.position,1f);
		value=!value;
		PlayerPrefs.SetInt(prefName,(!value)?0:1);
		UpdateAppearance();
	}

	private void  UpdateAppearance()
	{
		if(value)
		{
			renderer.material=checkedTexture;
		}
		else
		{
			renderer.material=uncheckedTexture;
		}
	}

	public virtual void  Main()
	{
	}
}
