using UnityEngine;
using System.Collections;
using DarkTonic.MasterAudio;

public class GoUpTriger : MonoBehaviour {

    public GameObject car;
    public bool havePeople;


	// Use this for initialization
	void Start () 
	{

	
	}
	
	// Update is called once per frame
	void Update () 
	{
        // V boards while someone is in the trigger and C leaves the car in use. Both fade for
        // one second, then call the named method on this object, so DoRide and DoUnRide must keep their names.
        if(havePeople && Input.GetKeyDown(KeyCode.V))
        {
            FadeEffect.DoFade(1f, gameObject, "DoRide", 0f);
            MasterAudio.PlaySound("Ride");
        }
        if (car.GetComponent<VehicleController>().isCanUse && Input.GetKeyDown(KeyCode.C))
        {
            FadeEffect.DoFade(1f, gameObject, "DoUnRide", 0f);
            MasterAudio.PlaySound("Ride");
        }
	}


    void DoUnRide()
    {
        Hashtable userinfo = new Hashtable();
        // Listeners read the trigger itself from the "RideCar" key.
        userinfo.Add("RideCar", this);
        car.GetComponent<VehicleController>().isCanUse = false;
        NotificationCenter.DefaultCenter.PostNotification(this, "UnRideCar", userinfo);


    }

    void DoRide()
    {
        car.GetComponent<VehicleController>().isCanUse = true;
        Hashtable userinfo = new Hashtable();
        userinfo.Add("RideCar", this);
        NotificationCenter.DefaultCenter.PostNotification(this, "RideCar", userinfo);
    }

	void OnTriggerEnter(Collider other) 
	{
        // Any collider entering sets this and any collider leaving clears it; overlapping
        // colliders are not counted.
        havePeople = true;
	}

	void OnTriggerExit(Collider other)
	{
        havePeople = false;
	}

}
