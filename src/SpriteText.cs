/*
 * Renders text as a row of sprite glyphs. SpawnText converts a viewport-fraction position to world
 * space, builds a root object with one child sprite per character and records its settings in
 * SpriteTextData. ChangeText uses those settings to destroy and rebuild the root when the text
 * differs, and hands the new object back through its ref argument.
 */
using UnityEngine;

public class SpriteText : MonoBehaviour {
	
	public Camera MainCamera;
	
    /// <summary>
    /// A character's index here selects the sprite at the same index in Sprites, so Sprites must
    /// follow this order.
    /// </summary>
    const string chars = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ: ";
    public Sprite[] Sprites;
    private float pixels_per_space = 2;
    private float pixel_to_unit = 100;

	public void ChangeText(ref GameObject goText, string text) {
		
		text = text.ToUpper();
		SpriteTextData std = goText.GetComponent<SpriteTextData>();
		if (std.text.Equals (text)) {
			return;
		}
		
		Destroy (goText);
		
		goText = this.SpawnText (std.positionGUI, text, std.parent, std.centered, std.scale);
	}
	
	public GameObject SpawnText(Vector3 positionGUI, string text, Transform parent = null, bool center = true, float scale = 15) {
		
		// x and y are fractions of the screen; a z of 5 places the text five units in front of the
		// camera.
		Vector3 v = new Vector3 (positionGUI.x * Screen.width, positionGUI.y * Screen.height, 5);
		Vector3 pos = MainCamera.ScreenToWorldPoint (v);
		
		text = text.ToUpper();
		GameObject mainObject = new GameObject(text);
        mainObject.transform.position = pos;
		
		SpriteTextData std = mainObject.AddComponent<SpriteTextData>();
		std.positionGUI = positionGUI;
		std.text = text;
		std.parent = parent;
		std.centered = center;
		std.scale = scale;
		
		SetTextToObject (ref mainObject, text, scale, center);
		
		if (parent != null) {
			mainObject.transform.parent = parent;
		}
		
		return mainObject;
	}
	
	private void SetTextToObject(ref GameObject mainObject, string text, float scale, bool center) {
		float	totalWidth;
		GameObject[] GameObjectSprites = GetSpriteRenderers(GetSpriteFromText(text), scale, out totalWidth);
		
		foreach (GameObject go in GameObjectSprites) {
			go.transform.position += mainObject.transform.position;
			go.transform.parent = mainObject.transform;
		}
		
		if (center) {
			mainObject.transform.Translate(-totalWidth / 2f, 0, 0);
		}
	}
    
    private Sprite[] GetSpriteFromText(string text) {
		Sprite[] _Sprites = new Sprite[ text.Length];
        int i = 0;
        foreach(char c in text) {
            // The text is already uppercase; a character not in chars gives -1, and the array
            // access then throws.
            int charIndex = chars.IndexOf(c);
            _Sprites[i] = Sprites[charIndex];
            i++;
        }
        return _Sprites;
    }
    
    private GameObject[] GetSpriteRenderers(Sprite[] sprites, float scale, out float totalWidth)
    {
        GameObject[] GameObjectSprites = new GameObject[sprites.Length];
        float xdist = 0;
		for(int i=0; i<sprites.Length; i++)
        {
            GameObject go = new GameObject(sprites[i].name);
            go.transform.position = new Vector3(xdist, 0,0);
            go.transform.localScale = new Vector3(scale, scale, 1);
            SpriteRenderer spr = go.AddComponent<SpriteRenderer>();
			spr.sortingOrder = 6;
            spr.sprite = sprites[i];
            // The advance is glyph width times scale, plus a gap of 2/100 times scale between
            // glyphs. For example, two glyphs 0.5 wide at scale 8 give 4 + 0.16 + 4 = 8.16.
            xdist += sprites[i].bounds.size.x * scale;
            if(i < sprites.Length-1)
            {
                xdist += pixels_per_space / pixel_to_unit * scale;
            }
            GameObjectSprites[i] = go;
        }
        totalWidth = xdist;
        
		return GameObjectSprites;
    }
	
	private class SpriteTextData : MonoBehaviour {
		public Vector3 positionGUI;
		
		public bool centered;
		public float scale;
		public string text;
		public Transform parent;
	}
}
