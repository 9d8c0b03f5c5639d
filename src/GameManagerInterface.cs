/*
 * Sends JSON POST requests to a remote game API through Unity's WWW inside coroutines, which
 * callers run with StartCoroutine. Each request calls Reset, builds a Hashtable, serialises it
 * with LitJson, UTF-8 encodes it and appends the server function name to Server. The reply's rc,
 * msg and data are parsed by getRMD into an RMD, and the results land in static fields such as
 * session, good_id, ret and rmd. The caller's GameObject then receives SendMessage(method) so it
 * can read those statics.
 */
using UnityEngine;
using System.Collections;
using System;
using LitJson;
using System.Collections.Generic;

public class GameManagerInterface
{
		/// <summary>
		/// Each request appends its server function name after the trailing func= parameter.
		/// </summary>
		public const string Server = "http://games.example:8080/games3/api?func=";
		public static string session = null;
		public static string good_id = null;
		public static ArrayList usersArray = new ArrayList ();
		public static ArrayList rankUsersArray = new ArrayList ();
		/// <summary>
		/// -1 means no reply has been parsed since the last Reset; otherwise it holds the server's
		/// rc, where 0 is success.
		/// </summary>
		public static int ret = -1;
		public static RMD rmd = null;

		/// <summary>
		/// session and rmd are not cleared, so a session from an earlier login survives later
		/// requests.
		/// </summary>
		private void Reset ()
		{
				good_id = null;
				usersArray = new ArrayList ();
				rankUsersArray = new ArrayList ();
				ret = -1;
		}

		// 根据设备号登录
		public IEnumerator loginByDevNo (int gid, string devn, int init, int himg, string name,
				GameObject go, string method)
		{  
				Debug.Log("devn:"+devn);
				Reset ();
				Hashtable hashTable = new Hashtable ();  
				// Numbers are sent as JSON strings because they are concatenated with "", so gid 5
				// becomes "5".
				hashTable.Add ("gid", gid + "");  
				hashTable.Add ("devn", devn);  
				hashTable.Add ("jdtm", "2014-10-20 10:30:30"); 
				hashTable.Add ("init", init + "");
				hashTable.Add ("himg", himg + ""); 
				hashTable.Add ("name", name);  
				hashTable.Add ("data", U3dCallAndroid.deviceData);
				
				string str_params = JsonMapper.ToJson (hashTable);
				byte[] post_data = System.Text.Encoding.UTF8.GetBytes (str_params);    
				WWW postWWW = new WWW (Server + "loginByDevNo", post_data);
				// Suspends the coroutine until the request finishes or fails.
				yield return postWWW;		

				if (postWWW.error != null) {
						Debug.Log (postWWW.error); 
				} else { 
						loginByDevNoRet (postWWW.text);
				}
				
				// Here the callback is optional; it runs after both success and network error.
				if (go != null && method != null) {
						go.SendMessage (method);
				} 
		} 
		
		/// <summary>
		/// Only rc 0 fills session and the player fields; a missing key or bad number throws and is
		/// swallowed, leaving fields set before the throw in place.
		/// </summary>
		private void loginByDevNoRet (string postRet)
		{
				try { 
						rmd = getRMD (postRet);
						Debug.Log (rmd.rc);
						Debug.Log (rmd.msg);
						Debug.Log (rmd.data);
						
						ret = rmd.rc;
						if (rmd.rc == 0) {
								JsonData jd = rmd.data; 
								session = jd ["sesn"].ToString ();
								PlayerRManager.player.setPid(jd ["id"].ToString());
								PlayerRManager.player.setName(jd ["name"].ToString());
								PlayerRManager.player.setHead(int.Parse(jd ["himg"].ToString()));
								// bool.Parse needs the data value to read True or False, in any
								// letter case.
								PlayerRManager.player.data = bool.Parse(jd["data"].ToString());
								
								PlayerRManager.player.setData(PlayerRManager.player.data);
								Debug.Log("PlayerRManager.player.data:"+PlayerRManager.player.data);
						}
				} catch (Exception ex) {  
				} 
		} 
		 
 
		public IEnumerator exchangeGood (string code, long gid,
				GameObject go, string method)
		{  
				Reset ();
				Hashtable hashTable = new Hashtable ();  
				hashTable.Add ("code", code);  
				hashTable.Add ("gid", gid + ""); 
				
				string str_params = JsonMapper.ToJson (hashTable); 
				byte[] post_data = System.Text.Encoding.UTF8.GetBytes (str_params);    
				WWW postWWW = new WWW (Server + "exchangeGood_NS", post_data);
				yield return postWWW;		

				if (postWWW.error != null) {
						Debug.Log (postWWW.error); 
						// Unlike login, network errors are also shown to the player.
						ShowMessage.msg.showMsg(postWWW.error);
				} else { 
						exchangeGoodRet (postWWW.text);
				}
				 
				// Fires even after a network error, when ret is still -1 from Reset, so the
				// receiver can tell failure apart from an rc.
				go.SendMessage (method);
				 
		} 

		
		private void exchangeGoodRet (string postRet)
		{
				try {   
						rmd = getRMD (postRet);
						Debug.Log (rmd.rc);
						Debug.Log (rmd.msg);
						Debug.Log (rmd.data);
						
						
						ret = rmd.rc;
						if (rmd.rc == 0) {
								JsonData jd = rmd.data; 
								good_id = jd ["good_id"].ToString ();
								Debug.Log("good_id:"+good_id);
						}
				} catch (Exception ex) {  
				} 
		}  

		
		/// <summary>
		/// Also stores the new RMD in the static rmd; if parsing stops partway, the fields set so
		/// far are kept.
		/// </summary>
		private RMD getRMD (string postRet)
		{
				rmd = new RMD ();
				try {    
						JsonData jd = JsonMapper.ToObject (postRet); 
						rmd.setRc (int.Parse (jd ["rc"].ToString ())); 
						rmd.setMsg (jd ["msg"].ToString ());
						rmd.setData (jd ["data"]); 
				} catch (Exception ex) {  
				}  
				return rmd;
		} 
}
