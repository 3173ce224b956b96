/*
 * Camera script for a pre-menu screen. Awake fixes the horizontal view angle, then, depending on
 * GameLogic.levelLocationNumber, schedules either a slide-in of the coin shop or only the shop
 * activation, and subscribes _Click to interface clicks. PLAY cancels pending invokes and loads
 * the menu scene, through a fade to black below the threshold and directly otherwise. The choice
 * actions pass 0, 1 or 2 to the interface's one-shot choiceCallback.
 */
using UnityEngine;
using System.Collections;

public class CameraHorFOV : MonoBehaviour
{
	public bool noFOV=false;
	public static bool needAnim=false;
    public void Awake() {
        //фиксированный горизонтальный угол видимости
 	if(!noFOV){
        // The ratio is taken as short side over long side, so for 1920x1080 h is 0.5625 and v =
        // 2*atan(0.7116) ≈ 70.9° vertical. That keeps the tangent of the half horizontal angle at
        // 1.265, about 103°.
        float h = (float)Screen.height / (float)(Screen.width); // Соотношение текущих сторон (height/width)
        if( h > 1f ) h = 1f / h;
        float v = 2f * Mathf.Atan(1.265f * h);
		camera.fieldOfView = v * Mathf.Rad2Deg;
 	}
		
		if(GameLogic.levelLocationNumber<89){
			Invoke("Fade", 8);
			((InterfaceAPvDZ)InputManager.Interface).donateButton.position=-10*Vector3.right;
			// This overrides the computed angle with a fixed 80° on this branch.
			camera.fieldOfView=80;
		}
		else{
			((InterfaceAPvDZ)InputManager.Interface).donateButton.position=Vector3.zero;
			Invoke("SkipActive", 10);
		}
		IF_Interface.Click+=_Click;
	}
	
	public void OnDestroy() {
		IF_Interface.Click-=_Click;
	}
		
	void Load(){
		IF_Menu.Activate(IF_MENU_ID.GUI);
		IF_Interface.menuID=IF_MENU_ID.NONE;
		if(GameLogic.levelLocationNumber<89){
			IF_Menu.Activate(IF_MENU_ID.LOADER);
			((InterfaceAPvDZ)InputManager.Interface).loadingText.gameObject.SetActive(false);
			StartCoroutine(Fade(1));
		}
		else{
			IF_Interface.menuID=IF_MENU_ID.LOAD_LEVEL;
			string levelName="01_menu_logic";
			Application.LoadLevelAsync(levelName);
		}
	}
	
	void Fade(){
		((InterfaceAPvDZ)InputManager.Interface).fadeMenu.SetColor(Color.clear);
		IF_Menu.Activate(IF_MENU_ID.GUI_SHOP_COIN);
		IF_Menu.active.transform.localPosition=Vector3.right*1.2f;
		StartCoroutine(ShowButton(0.5f));
	}
	
	/// <summary>
	/// Alpha rises linearly from clear to black over time seconds. The loading text is then shown,
	/// and one more frame passes before the scene load starts.
	/// </summary>
	IEnumerator Fade(float time){
		float total=time;
		while(time>0){
			time-=Time.deltaTime;
			((InterfaceAPvDZ)InputManager.Interface).fadeMenu.SetColor(Color.black*(1-time/total));
			yield return new WaitForEndOfFrame();
		}
		IF_Interface.menuID=IF_MENU_ID.WOOD;
		needAnim=true;
		((InterfaceAPvDZ)InputManager.Interface).loadingText.gameObject.SetActive(true);
		yield return new WaitForEndOfFrame();
		Application.LoadLevelAsync("01_menu_logic");
	}
	
	IEnumerator ShowButton(float time){
		float total=time;
		while(time>0){
			time-=Time.deltaTime;
			// Slides the panel from x 1.2 to 0, easing on the remaining fraction of time.
			IF_Menu.active.transform.localPosition=Vector3.right*1.2f*Easing.EaseInBack(time/total);
			yield return new WaitForEndOfFrame();
		}
		IF_Menu.active.transform.localPosition=Vector3.zero;
	}
	
    public void Start() {
        IF_Menu.DeactivateAll();
    }
	
	/// <summary>
	/// Returns true for every action, including ones the switch ignores.
	/// </summary>
	bool _Click(IF_ACTION action, int value) {
		InputManager.Interface.ClickSound(0);
		InterfaceAPvDZ ui = (InterfaceAPvDZ)InputManager.Interface;
		switch (action) {
			case IF_ACTION.PLAY:
				CancelInvoke();
				Load();
				break;
			case IF_ACTION.PURCHASE_COIN:
				ShopLogic.BuyCoin(value, true);
				break;
			case IF_ACTION.GO_TO_MENU:
			case IF_ACTION.DONATE_COIN:
				FlurryBinding.LogEvent("No_Donate");
				IF_Menu.Activate(IF_MENU_ID.GUI_SHOP_COIN);
				break;
			case IF_ACTION.CANCEL:
				// The callback is cleared after invoking, so each choice fires it once.
				if(ui.choiceCallback!=null)
				{
					ui.choiceCallback.Invoke(0);
					ui.choiceCallback=null;
				}
				break;
			case IF_ACTION.NOT_BACKUP:
				if(ui.choiceCallback!=null)
				{
					ui.choiceCallback.Invoke(1);
					ui.choiceCallback=null;
				}
				break;
			case IF_ACTION.USE_BACKUP:
				if(ui.choiceCallback!=null)
				{
					ui.choiceCallback.Invoke(2);
					ui.choiceCallback=null;
				}
				break;
		}
		return true;
	}
	
	public void SkipActive()
	{
		IF_Menu.Activate(IF_MENU_ID.GUI_SHOP_COIN);
	}
	
}
