/*
 * Rebuilds the score display each time the object is enabled. It removes old digit children, then
 * clones scoreNumber once per digit of ScoreManager.score. The clones are centred and spaced 56
 * scaled units apart, with sprites from References.scoreNumbers.
 */
using UnityEngine;
using UnityEngine.UI;

public class SetupScore : MonoBehaviour {

    public GameObject scoreNumber;
    float scale;

    void Awake()
    {
        // The template's scale is read once and applied to every clone after reparenting.
        scale = scoreNumber.GetComponent<RectTransform>().localScale.x;
    }

    void OnEnable()
    {
        updateScore();
    }

    public void updateScore()
    {
        //delete old list of numbers
        foreach (Transform child in transform)
        {
            Destroy(child.gameObject);
        }

        string score = ScoreManager.score.ToString();
        // Centres the row: three digits at scale 1 start at -56, giving -56, 0 and 56.
        float startPos = -(score.Length - 1) / 2f * 56 * scale; //left start position
        for (int i = 0; i < score.Length; i++)
        {
            GameObject newNumber = Instantiate(scoreNumber, new Vector3(startPos, 0, 0), Quaternion.identity);
            newNumber.transform.SetParent(transform);
            newNumber.transform.GetComponent<RectTransform>().localScale = new Vector3(scale, scale, scale);
            newNumber.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(startPos, 0, 0);
            // Each character's digit value indexes scoreNumbers, so the list must hold the sprites
            // for 0 to 9 in order.
            newNumber.GetComponent<Image>().sprite = References.Instance.scoreNumbers[int.Parse(string.Empty + score[i])];
            startPos += 56 * newNumber.GetComponent<RectTransform>().localScale.x;
        }
    }
}
