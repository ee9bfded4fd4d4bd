/*
 * Writes "score" plus a private counter, set to 0 at Start, into this Text each frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class TextProb : MonoBehaviour
{
    public Text text;
    private int score;

    void Start()
    {
        text = GetComponent<Text>();
        score = 0;
    }
    void Update()
    {
        text.text = "score" + score;
    }
}
