/*
 * While this room is enabled, the avatar's waiting is stopped and its animation number is set to
 * 0; disabling the room returns it to idle with "kamera". A tap counts when the same collider name
 * is hit at press and at release, as on the other screens.
 */
using UnityEngine;

public class LieDetectorSoba : MonoBehaviour
{
	public Camera HudCamera;
	string rez2dKamera = "";

	public Animator avatarAnimator;
	public KontrolaAnimacijaAvatara kontrolaAnimacija;

	void OnEnable()
	{
		kontrolaAnimacija.ZaustaviCekanje();
		avatarAnimator.SetInteger("BrojAnimacije",0);
	}

	void OnDisable()
	{
		kontrolaAnimacija.PustiIdle("kamera");
	}

	void Update()
	{
		if (Input.GetMouseButtonDown(0))
		{
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
		}
		else if (Input.GetMouseButtonUp(0))
		{
			string rezKameraUp = RaycastFunct2DCamera(Input.mousePosition);
			// An empty press result is rejected, so taps that miss every collider are ignored.
			if (rez2dKamera != string.Empty && rez2dKamera == rezKameraUp)
			{
				KlikNa2DObjekat(rezKameraUp);
				return;
			}
		}
	}

	void KlikNa2DObjekat(string imeObjekta) {
		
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
