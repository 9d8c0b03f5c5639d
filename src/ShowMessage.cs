using UnityEngine;
using System;

public class ShowMessage : MonoBehaviour {
	private bool bShow=false;
	public static ShowMessage msg;
    public UILabel guiText;
	private float showTime = 4f;
	private float startTime;
	public GameObject msgPanel;
	public TweenAlpha[] ta;
	// Use this for initialization
	void Awake () {
		msg = this;
	}
	
	// Update is called once per frame
	void Update () {
	}
	public void showMsg(string msg){//无颜色
		UnityEngine.Debug.Log (msg);
        // Repeats of the message still on screen are ignored until ClearOldMsg clears oldMsg.
        if (msg.Equals(oldMsg))
        {
            UnityEngine.Debug.LogWarning("wwww");
            return;
        }
        guiText.text =msg;
        oldMsg = msg;
        bShow = true;
		startTime = Time.time;
		msgPanel.SetActive(true);
		for(int i=0;i<ta.Length;i++){
			ta[i].duration=1f;
			ta[i].Play();
		}
		// Fade-out starts 0.95 s after showing (4 - 3.05), and oldMsg clears 1.1 s after that.
		Invoke("PlayAlphaBack",showTime-3.05f);
	}
	public void HideMsg(){
		bShow = false;
        guiText.text = string.Empty;
		msgPanel.SetActive(false);
	}
	public void PlayAlphaBack(){
		for(int i=0;i<ta.Length;i++){
			ta[i].duration=1f;
			ta[i].PlayReverse();
		}
		Invoke("ClearOldMsg",1.1f);
	}
    string oldMsg;

    public void ClearOldMsg()
    {
        oldMsg = string.Empty;
    }
}
