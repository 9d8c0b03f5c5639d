/*
 * Drives a first-person weapon's animations and gates firing. bShoot goes false when a blocking
 * animation starts, and Update sends setShoot true upwards once no animation is playing. Gun 8
 * follows a throw sequence instead of the firing and reloading animations. Gun 1 plays a reload
 * with timed shell-insert and bolt-pull sound messages.
 */
using UnityEngine;

public class SniperAnim : MonoBehaviour {
	private bool bShoot=true;
	public GameObject gun;
	void Awake(){
		animation.Stop ();
	}
	
	// Use this for initialization
	void Start () {

	}
	float preShootTime=0;
	// Update is called once per frame
	void Update () {
		if (!bShoot && !animation.isPlaying) {
			bShoot=true;
			gameObject.SendMessageUpwards("setShoot",true);
		}
	}
    public void idle(){
        animation.CrossFade("idle");
    }
    public void reload(){
		if(PlayerRManager.player.curSelectedGun==8){//榴弹炸药
			bShoot=false;
		}else if(PlayerRManager.player.curSelectedGun==1){
			// bShoot stays true during the shell inserts so Update does not reopen firing early;
			// m3draw at 1.5 s clears it, and firing resumes once the reload animation ends.
			bShoot=true;
			Invoke("m3Insert",0.1f);
			Invoke("m3Insert",0.6f);
			animation.Play("reload");
			Invoke("m3draw",1.5f);
		}else{
			bShoot=false;
			animation.Play("reload");
		}

    }
	
    public void draw(){
		if(PlayerRManager.player.curSelectedGun==8){//榴弹炸药
			DeployBomb();
		}else{
			WeaponR curWeapon=GameR.weaponManager.GetCurSelectWeapon();
			if(gameObject.name.StartsWith("v_m249")){
				curWeapon.SetShootingInterval( 0.067f);
			}else if(gameObject.name.Equals("v_sfgun")){
				curWeapon.SetShootingInterval(animation["shoot1"].clip.length*0.11f);
			}else if("v_spas12ex2_2".Equals(gameObject.name)){
				curWeapon.SetShootingInterval(animation["shoot1"].clip.length*0.66f);
			}else{
				// Other guns fire at a fraction of their shoot1 clip; a 1 second clip gives one
				// shot every 0.22 seconds.
				curWeapon.SetShootingInterval(animation["shoot1"].clip.length*0.22f);
			}
			bShoot=false;
			animation.Play("draw");
		}
    }
    public void shoot1(){//跳弹
		if(PlayerRManager.player.curSelectedGun==8){//榴弹炸药
			PullinBomb();
		}else{
			bShoot=false;
			animation.Stop();
	        animation["shoot1"].speed = 1;
	        animation.Play("shoot1");
		}
       
    }
    public void shoot1Loop() { }

    public void shootFast()
    {//非跳弹
        // Restarting only when not already playing keeps a held trigger from resetting the loop;
        // it leaves bShoot unchanged.
        if (!animation.IsPlaying("shootfast"))
        {
            animation["shootfast"].wrapMode = WrapMode.PingPong;
            animation["shootfast"].speed = 2.5f;
            animation.Play("shootfast");
        }
    }
    public void shootEmpty() { }
	
	//when throw the boom
	private void PullinBomb() {//拔弹
        animation["pullpin"].speed = 1;
        animation.Play("pullpin");
        // Pin pull, then the throw after 0.6 s, then deploy 0.5 s later; deploy clears bShoot, so
        // firing waits for it to finish.
        Invoke("throwBomb",0.6f);//扔时间
    }
	private void throwBomb() {
        animation["throw"].speed = 1;
        animation.Play("throw");
        Invoke("DeployBomb", 0.5f);
    }
	private void DeployBomb() {//取下
		bShoot=false;
        animation.Play("deploy");
    }

	//声音方面
	public void BoltpullSound(){
		
	}
	
	public void m3draw(){
		SendMessageUpwards ("BoltpullSound",SendMessageOptions.DontRequireReceiver);
		bShoot=false;
	}
	
	public void m3Insert(){
		SendMessageUpwards ("InsertshellSound");
	}
}
