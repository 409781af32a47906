/*
 * Context-menu tool that randomly thins a level layout. It takes number random mission objects and
 * one finish object out of the lists; those are the ones kept. It puts the start marker 2.5 units
 * up its own axis on one of the objects still listed, then destroys every object still listed.
 * With 10 missions and a number of 4, four missions stay and six are destroyed.
 */
using UnityEngine;
using System.Collections.Generic;

public class LevelCreator : MonoBehaviour
{

    public List<GameObject> missionlist;

    public List<GameObject> finallist;

    public Transform startpoint;

    public int number = 4;
	// Use this for initialization
	void Start () 
    {
	
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}


	[ContextMenu("CreatLevel")]
	void CreartLevel()
	{
		for (int i = 0; i < number; i++) {
			missionlist.RemoveAt (Random.Range (0, missionlist.Count));
		}

		int startnum = Random.Range (0, missionlist.Count);
		startpoint.position = missionlist [startnum].transform.position;
		startpoint.rotation = missionlist [startnum].transform.rotation;
		finallist.RemoveAt (Random.Range (0, finallist.Count));
		startpoint.Translate (0, 2.5f, 0);
		foreach (GameObject go in missionlist) {
			DestroyImmediate (go);
		}
		foreach (GameObject go in finallist) 
		{
			DestroyImmediate (go);
		}
	}
}
