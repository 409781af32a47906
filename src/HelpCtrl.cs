/*
 * Help screen controller: enabling it plays the Help tween, and the play and back buttons switch
 * to the level select or cover scene.
 */
using UnityEngine;

public class HelpCtrl : MonoBehaviour {


	// Use this for initialization
	void Start () 
    {
	 
	}
	


    public void OnPlay()
    {
        ChangeScene.StartChange("SceneSelect", 2);
    }

    void OnEnable()
    {
        UITween.ShowTween("Help");
    }

    public void OnBack()
    {
        ChangeScene.StartChange("Cover",2);
    }
}
