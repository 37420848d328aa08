/*
 * A menu-screen character that hovers up and down, shows the saved best score and handles the
 * ad-free purchase. Start initializes the store with AssetsAdFree if needed; otherwise it reads
 * the ad-free balance right away. A nonzero balance hides the purchase button. When the store
 * finishes initializing with a zero balance, GoogleAdMob is allowed to show ads.
 */
using UnityEngine;
using System;


namespace Soomla.Store.Example {
public class NPC_menu : MonoBehaviour {

	/// <summary>
	/// Starting at π/2 puts the character at its highest point, origPos plus one unit, on the first
	/// frame.
	/// </summary>
	private float phase = Mathf.PI / 2;
	public float HoverSpeed = 1;
	public SpriteText SpriteTextHandler;
	
	public ListenEvent OnPlayClicked;
	
	private Vector3 origPos;
	
	private int best;
	
	private bool storeInitialized = false;
	
	private LifetimeVG no_ads;
	
	public GameObject score;
	
	public GameObject adFreeButton;
	// Use this for initialization
	void Start () {
		OnPlayClicked.ListenOnMouseDown += OnPlayClicked_ListenOnMouseDown;
		
		origPos = this.transform.position;

		GoogleAdMob.getInstance ().ShowAd ();

		StoreEvents.OnSoomlaStoreInitialized += onSoomlaStoreInitialized;
		
		IStoreAssets st = new AssetsAdFree ();
		
		if (!SoomlaStore.Initialized) {
			SoomlaStore.Initialize (st);
		} else {
			storeInitialized = true;
			if (StoreInventory.GetItemBalance(AssetsAdFree.NO_ADS_LTVG.ItemId) != 0) {
				adFreeButton.SetActive(false);
			}
		}
		
		Load ();
	}
	
	public void onSoomlaStoreInitialized() {
		this.storeInitialized = true;
		if (StoreInventory.GetItemBalance(AssetsAdFree.NO_ADS_LTVG.ItemId) != 0) {
			adFreeButton.SetActive(false);
		} else {
			GoogleAdMob.getInstance().hasAdFree = false;
		}
	}
	
	public void noAd() {
		// Purchases are ignored until the store has finished initializing.
		if (storeInitialized) {
			StoreInventory.BuyItem(AssetsAdFree.NO_ADS_LTVG.ItemId);
		}
	}
	
	private void OnPlayClicked_ListenOnMouseDown (object sender, EventArgs e)
	{
	}
	
	// Update is called once per frame
	void Update () {
		this.transform.position = origPos + new Vector3 (0, Mathf.Sin (phase), 0);
		phase += Time.deltaTime * HoverSpeed;
	}
	
	/*
	Handling Best-Score
	*/
	public void Load() {
		best = DataService.GetHighScore ();
		
		SpriteTextHandler.SpawnText (new Vector3(0.5f, 0.445f, 0f), "Best: " + best, score.transform, true, 8);
	}
	
	[Serializable]
	private class ScoreData {
		public int BestScore;
	}
}

}
