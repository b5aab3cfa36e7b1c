/*
 * On the tutorial screen, Back dismisses a Chartboost ad if one is showing. Otherwise Back, like a
 * completed tap on SkipTutorijalDugme, marks "PresaoTutorijal" and turns on the loader.
 */
using UnityEngine;

public class KontrolaTutorijala : MonoBehaviour
{
	public Camera HudCamera;
	string rez2dKamera = "";
	public GameObject loaderCeo;
	
	void Start()
	{
		iPhoneSpeaker.ForceToSpeaker();

	}

	void Update()
	{
		if (Input.GetKeyUp(KeyCode.Escape)) //back
		{
			if (Komunikacija.Chartboost)
			{
				GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
			}
			else
			{
				PlayerPrefs.SetString("PresaoTutorijal","aaa");
				loaderCeo.SetActive(true);
			}
		}
		
		if (Input.GetMouseButtonDown(0))
		{
			rez2dKamera =RaycastFunct2DCamera(Input.mousePosition);
		}
		if (Input.GetMouseButtonUp(0))
		{
			string rezKameraUp = RaycastFunct2DCamera(Input.mousePosition);
			// Press and release must hit the same collider, so dragging off the button cancels the
			// skip.
			if (rez2dKamera == rezKameraUp && rez2dKamera == "SkipTutorijalDugme")
			{
				PlayerPrefs.SetString("PresaoTutorijal","aaa");
				loaderCeo.SetActive(true);
			}
		}
	}
	
	string RaycastFunct2DCamera(Vector3 tach) //ako ima kolajdera na kameri za 2D
	{
		RaycastHit hit;
		
		Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f); //4.71 je udaljenost od kamere u CameraPosition2D objektu
		if (Physics.Raycast(ray, out hit, 30))
		{
			return hit.transform.name;
		}
		return string.Empty;
	}
}
