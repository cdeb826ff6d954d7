/*
 * Switches an upcoming-titles screen between two pages of cover art and buttons. The cover set is
 * chosen by the cpp string, which is read once from the CurrentTellaRio object in Start.
 * ShowCorrectCover(control) toggles numbered children of the UpcomingCovers object and shows or
 * hides the arrow and title buttons, then calls one Navigation method. That method rewires the
 * explicit left/right links among the visible buttons and moves the EventSystem selection onto one
 * of them. Start must run before ShowCorrectCover, because Start fills every cached reference.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using DG.Tweening;

public class UpcomingTitlesController : MonoBehaviour {

	private GameObject Cover;
	public GameObject LeftGO, RightGO, VarneyLakeGO, ComingSoonGO, ReturnGO, BahnsenGO, Mothmen1966GO;
	private Button Left, Right, VarneyLake, ComingSoon, Bahnsen, Mothmen, Return;
	private EventSystem m_EventSystem;
	/// <summary>
	/// Key for the cover set that ShowCorrectCover shows; it is read only in Start, so later
	/// changes on CurrentTellaRio are not picked up here.
	/// </summary>
	private string cpp;

	void Start () {

		m_EventSystem = EventSystem.current;

		Left = LeftGO.GetComponent<Button>();
		Right = RightGO.GetComponent<Button>();
		VarneyLake = VarneyLakeGO.GetComponent<Button>();
		ComingSoon = ComingSoonGO.GetComponent<Button>();
		Return = ReturnGO.GetComponent<Button>();
		Bahnsen = BahnsenGO.GetComponent<Button>();
		Mothmen = Mothmen1966GO.GetComponent<Button>();

		// Cover stays null when no UpcomingCovers object exists; ShowCorrectCover and HideCovers
		// dereference it, so that object must be in the scene.
		if(GameObject.Find("UpcomingCovers") != null){
			Cover = GameObject.Find("UpcomingCovers");
		}

		// cpp stays null when no "CurrentTellaRio" object exists, so ShowCorrectCover then
		// matches no case and does nothing.
		if(GameObject.Find("CurrentTellaRio") != null){
			cpp = GameObject.Find("CurrentTellaRio").GetComponent<CurrentTellaRioController>().cpp;
		}
	
	}//End of Start
	
	/// <summary>
	/// control selects the page, 0 for the first title and 1 for the second; any other value
	/// changes no page, though the vl and bk cases still hide ComingSoonGO and bk still clears
	/// every cover.
	/// </summary>
	public void ShowCorrectCover(int control){

		switch(cpp){

			// Uses children 0, 1 and 2: child 0 stays on for both pages while 1 and 2 swap. Left
			// is hidden on page 0 and Right on page 1, so each page shows only the arrow toward
			// the other page.
			case "mm66":
				if(control == 0){
				//Varney Lake
					Cover.transform.GetChild(0).gameObject.SetActive(true);//black cover
					Cover.transform.GetChild(1).gameObject.SetActive(true);//varney cover
					Cover.transform.GetChild(2).gameObject.SetActive(false);//coming cover
					LeftGO.SetActive(false);
					RightGO.SetActive(true);
					VarneyLakeGO.SetActive(true);
					ComingSoonGO.SetActive(false);
					NavigationVarneyLake();
				}

				if(control == 1){
				//Coming Soon
					Cover.transform.GetChild(0).gameObject.SetActive(true);
					Cover.transform.GetChild(1).gameObject.SetActive(false);
					Cover.transform.GetChild(2).gameObject.SetActive(true);
					LeftGO.SetActive(true);
					RightGO.SetActive(false);
					VarneyLakeGO.SetActive(false);
					ComingSoonGO.SetActive(true);
					NavigationComingSoon();
				}
			break;

			// Only children 3, 4 and 5 change here: 3 stays on while 5 and 4 swap. ComingSoonGO is
			// hidden whatever control is.
			case "vl":
				ComingSoonGO.SetActive(false);
				if(control == 0){
				//Bahnsen
					Cover.transform.GetChild(3).gameObject.SetActive(true);
					Cover.transform.GetChild(5).gameObject.SetActive(true);
					Cover.transform.GetChild(4).gameObject.SetActive(false);
					LeftGO.SetActive(false);
					RightGO.SetActive(true);
					BahnsenGO.SetActive(true);
					Mothmen1966GO.SetActive(false);
					NavigationBahnsen();
				}

				if(control == 1){
				//Mothmen
					Cover.transform.GetChild(3).gameObject.SetActive(true);
					Cover.transform.GetChild(5).gameObject.SetActive(false);
					Cover.transform.GetChild(4).gameObject.SetActive(true);
					LeftGO.SetActive(true);
					RightGO.SetActive(false);
					BahnsenGO.SetActive(false);
					Mothmen1966GO.SetActive(true);
					NavigationMothmen1966();
				}				
			break;

			// HideCovers runs first, so afterwards only child 6 and the page's own cover are
			// active: child 4 for page 0, child 1 for page 1.
			case "bk":
				HideCovers();
				ComingSoonGO.SetActive(false);
				if(control == 0){
				//Mothmen
					Cover.transform.GetChild(6).gameObject.SetActive(true);
					Cover.transform.GetChild(4).gameObject.SetActive(true);
					LeftGO.SetActive(false);
					RightGO.SetActive(true);
					BahnsenGO.SetActive(false);
					Mothmen1966GO.SetActive(true);
					VarneyLakeGO.SetActive(false);
					NavigationMothmen19662();
				}

				if(control == 1){
				//Varney Lake
					Cover.transform.GetChild(6).gameObject.SetActive(true);
					Cover.transform.GetChild(1).gameObject.SetActive(true);
					LeftGO.SetActive(true);
					RightGO.SetActive(false);
					BahnsenGO.SetActive(false);
					VarneyLakeGO.SetActive(true);
					Mothmen1966GO.SetActive(false);
					NavigationVarneyLake2();
				}
			break;
		}//End of Switch

	}//End of ShowCorrectCover

	/// <summary>
	/// Turns off cover children 0 to 6; Cover needs at least seven children, or GetChild throws.
	/// </summary>
	public void HideCovers(){

		//BAHNSEN
		Cover.transform.GetChild(0).gameObject.SetActive(false);
		//VARNEY LAKE
		Cover.transform.GetChild(1).gameObject.SetActive(false);
		//COMING SOON
		Cover.transform.GetChild(2).gameObject.SetActive(false);
		//BAHNSEN GAME COVER
		Cover.transform.GetChild(3).gameObject.SetActive(false);
		//MOTHMEN GAME COVER
		Cover.transform.GetChild(4).gameObject.SetActive(false);
		//THE MOTHMEN BAHNSEN COVER
		Cover.transform.GetChild(5).gameObject.SetActive(false);
		//BK VARNEY LAKE COVER
		Cover.transform.GetChild(6).gameObject.SetActive(false);
	}

	/// <summary>
	/// Builds the chain Return, VarneyLake, Right from left to right for the mm66 page 0 layout,
	/// leaving out the hidden Left arrow.
	/// </summary>
	public void NavigationVarneyLake(){
		// Navigation is a struct, so the property returns a copy; the edited copy must be assigned
		// back or the change is lost. Every Navigation method follows this read-edit-write
		// pattern.
		Navigation navReturn = Return.navigation;
		navReturn.selectOnRight = VarneyLake;
		Return.navigation = navReturn;

		Navigation navVarneyLake = VarneyLake.navigation;
		navVarneyLake.selectOnRight = Right;
		navVarneyLake.selectOnLeft = Return;
		VarneyLake.navigation = navVarneyLake;

		Navigation navRight = Right.navigation;
		navRight.selectOnLeft = VarneyLake;
		Right.navigation = navRight;

		// SetSelectedGameObject sends deselect and select events to the old and new selection
		// through this event data.
		m_EventSystem.SetSelectedGameObject(VarneyLakeGO, new BaseEventData(m_EventSystem));
	}

	/// <summary>
	/// bk page 1 layout, where Right is hidden: the chain is Return, Left, VarneyLake, and
	/// VarneyLake's right link is left unchanged.
	/// </summary>
	public void NavigationVarneyLake2(){
		Navigation navReturn = Return.navigation;
		navReturn.selectOnRight = Left;
		Return.navigation = navReturn;

		Navigation navVarneyLake = VarneyLake.navigation;
		navVarneyLake.selectOnLeft = Left;
		VarneyLake.navigation = navVarneyLake;

		Navigation navLeft = Left.navigation;
		navLeft.selectOnLeft = Return;
		navLeft.selectOnRight = VarneyLake;
		Left.navigation = navLeft;

		m_EventSystem.SetSelectedGameObject(VarneyLakeGO, new BaseEventData(m_EventSystem));
	}

	/// <summary>
	/// Links only Return and Left, so the selection lands on the Left arrow rather than on the
	/// ComingSoon button.
	/// </summary>
	public void NavigationComingSoon(){
		Navigation navReturn = Return.navigation;
		navReturn.selectOnRight = Left;
		Return.navigation = navReturn;

		Navigation navLeft = Left.navigation;
		navLeft.selectOnLeft = Return;
		Left.navigation = navLeft;

		m_EventSystem.SetSelectedGameObject(LeftGO, new BaseEventData(m_EventSystem));
	}

	/// <summary>
	/// Chain Return, Bahnsen, Right for the vl page 0 layout.
	/// </summary>
	public void NavigationBahnsen(){
		Navigation navReturn = Return.navigation;
		navReturn.selectOnRight = Bahnsen;
		Return.navigation = navReturn;

		Navigation navBahnsen = Bahnsen.navigation;
		navBahnsen.selectOnRight = Right;
		navBahnsen.selectOnLeft = Return;
		Bahnsen.navigation = navBahnsen;

		Navigation navRight = Right.navigation;
		navRight.selectOnLeft = Bahnsen;
		Right.navigation = navRight;

		m_EventSystem.SetSelectedGameObject(BahnsenGO, new BaseEventData(m_EventSystem));
	}

	public void NavigationMothmen1966(){
		Navigation navReturn = Return.navigation;
		navReturn.selectOnRight = Left;
		Return.navigation = navReturn;

		Navigation navMothmen = Mothmen.navigation;
		navMothmen.selectOnRight = Mothmen;
		navMothmen.selectOnLeft = Left;
		Mothmen.navigation = navMothmen;

		Navigation navRight = Right.navigation;
		navRight.selectOnLeft = Mothmen;
		Right.navigation = navRight;

		Navigation navLeft = Left.navigation;
		navLeft.selectOnLeft = Return;		
		navLeft.selectOnRight = Mothmen;
		Left.navigation = navLeft;

		m_EventSystem.SetSelectedGameObject(Mothmen1966GO, new BaseEventData(m_EventSystem));		
	}

	/// <summary>
	/// bk page 0 layout: chain Return, Mothmen, Right, the same shape as NavigationBahnsen.
	/// </summary>
	public void NavigationMothmen19662(){
		Navigation navReturn = Return.navigation;
		navReturn.selectOnRight = Mothmen;
		Return.navigation = navReturn;

		Navigation navMothmen = Mothmen.navigation;
		navMothmen.selectOnRight = Right;
		navMothmen.selectOnLeft = Return;
		Mothmen.navigation = navMothmen;

		Navigation navRight = Right.navigation;
		navRight.selectOnLeft = Mothmen;
		Right.navigation = navRight;

		m_EventSystem.SetSelectedGameObject(Mothmen1966GO, new BaseEventData(m_EventSystem));
	}

}//End of UpcomingTitlesController Class
