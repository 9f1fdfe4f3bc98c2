/*
 * Holds scene-wide panels, sprites and cameras behind a static Instance, and builds a shareable
 * score picture. The two capture methods each render one camera once on demand. saveScreen reads
 * the big camera's render texture into a 600×600 texture. It alpha-blends the selected hero's
 * share image onto its right side and the score digits from a sprite sheet at row 486. The result
 * is written as a PNG in persistent data. captureBigPhoto should run before saveScreen so the
 * render texture holds a fresh frame.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class References : MonoBehaviour {

    public static References Instance = null;

    public List<float> defaultSpeeds;
    public GameObject MainMenu;
    public GameObject InGame;
    public GameObject PrePlay;
    public GameObject Boxes;
    public GameObject Tutorial;
    public GameObject Microphone;
    public GameObject GameOver;
    public GameObject Statistics;

    public GameObject Fonas;

    public GameObject alien;
    public GameObject CharSelect;
    public GameObject CharSelectMenu;
    public GameObject nothingHappens;
    public GameObject loading;

    public List<Sprite> background1;
    public List<Sprite> background2;
    public List<Sprite> background3;
    public List<Sprite> ground;
    public List<Sprite> scoreNumbers;
    public List<Sprite> heroes;

    public GameObject cameraSmall;
    public GameObject cameraBig;
    Texture2D bigTex;
    byte[] bytes;
    public List<Texture2D> share_heroes;
    public Texture2D numbers;

	void Awake () {
        // Instance exists only after this Awake has run, so other scripts reading
        // References.Instance depend on that order.
        Instance = GetComponent<References>();
	}
	
    public void captureSmallPhoto()
    {
        // The camera stays disabled between captures, so its target texture only changes on this
        // explicit Render call.
        cameraSmall.GetComponent<Camera>().enabled = true;
        cameraSmall.GetComponent<Camera>().Render();
        cameraSmall.GetComponent<Camera>().enabled = false;
    }

    public void captureBigPhoto()
    {
        cameraBig.GetComponent<Camera>().enabled = true;
        cameraBig.GetComponent<Camera>().Render();
        cameraBig.GetComponent<Camera>().enabled = false;
    }

    public void saveScreen()
    {
        // The hero's left edge starts at x = 381 (600 - 219), so an image up to 219 pixels wide
        // ends at the right border.
        int xShift = 600-219;
        int yShift = 0;
        // The previous texture is destroyed first, so repeated shares don't pile up textures.
        if (bigTex != null) Destroy(bigTex);
        bigTex = new Texture2D(600, 600, TextureFormat.ARGB32, false);
        RenderTexture.active = cameraBig.GetComponent<Camera>().targetTexture;
        bigTex.ReadPixels(new Rect(0, 0, 600, 600), 0, 0);
        int hero = PlayerPrefs.GetInt("selectedChar");
        for (int x = 0; x < share_heroes[hero].height; x++)
        {
            for (int y = 0; y < share_heroes[hero].width; y++)
            {
                // Hero columns that would land past the texture's right edge are skipped.
                if (xShift + y <= 600)
                {
                    // The hero colour is premultiplied by its alpha and laid over the background:
                    // result = hero*a + background*(1-a).
                    Color c = share_heroes[hero].GetPixel(y, x) * share_heroes[hero].GetPixel(y, x).a;
                    Color b = bigTex.GetPixel(y + xShift, x + yShift) * (1 - c.a);
                    bigTex.SetPixel(y + xShift, x + yShift, b + c);
                }
            }
        }
        string score = ScoreManager.score.ToString();
        // The digits are centred on x = 300 at 56 pixels each. For example, score 123 starts at
        // 300 - 56*3/2 = 216 under integer division.
        int startPos = 300 - 56 * score.Length/2;
        for (int i = 0; i < score.Length; i++)
        {
            // Digits 0 to 4 are read from sheet rows 76 and up at column digit*56. Digits 5 to 9
            // are read from the bottom half at column digit*56 - 280, so 7 starts at 112.
            if (int.Parse(score[i].ToString()) < 5)
            {
                int numStartPos = int.Parse(score[i].ToString()) * 56;
                int numEndPos = numStartPos + 56;
                for (int x = 76; x <= numbers.height; x++)
                {
                    for (int y = numStartPos; y <= numEndPos; y++)
                    {
                        Color c = numbers.GetPixel(y, x) * numbers.GetPixel(y, x).a;
                        // Subtracting 76 from the row offset makes both digit rows land starting
                        // at output row 486.
                        Color b = bigTex.GetPixel(startPos + (y - numStartPos), x + 486-76) * (1 - c.a);
                        bigTex.SetPixel(startPos + (y - numStartPos), x + 486-76, b + c);
                    }
                }
            }
            else
            {
                int numStartPos = int.Parse(score[i].ToString()) * 56 - 280;
                int numEndPos = numStartPos + 56;
                for (int x = 0; x <= numbers.height / 2; x++)
                {
                    for (int y = numStartPos; y <= numEndPos; y++)
                    {
                        Color c = numbers.GetPixel(y, x) * numbers.GetPixel(y, x).a;
                        Color b = bigTex.GetPixel(startPos + (y - numStartPos), x + 486) * (1 - c.a);
                        bigTex.SetPixel(startPos + (y - numStartPos), x + 486, b + c);
                    }
                }
            }
            // Advances one 56-pixel glyph width per digit.
            startPos += 56;
        }
        // Apply commits the SetPixel edits to the texture before it is encoded.
        bigTex.Apply();
        bytes = bigTex.EncodeToPNG();
        // The file name is fixed, so each share overwrites the previous image.
        System.IO.File.WriteAllBytes(Application.persistentDataPath + "/Ironpants.png", bytes);
    }
}
