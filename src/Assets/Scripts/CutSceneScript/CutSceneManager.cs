/*
 * Plays a series of panels, each an optional image plus dialogue, typing the text one character
 * per frame. WriteMessage picks the image and text position for a panel, and WriteText types the
 * text and toggles the J prompt. Update moves to the next panel on J once typing has finished, and
 * after the last panel asks GameManager to load nextSceneIndex.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One panel; a null sprite makes it a text-only panel placed at the nopic position.
/// </summary>
[System.Serializable]
public class CutScene
{
    [SerializeField]
    public Sprite currentSprite;
    [SerializeField]
    public string currentDialogue;
}

public class CutSceneManager : MonoBehaviour
{
    private int currentIndex = 0;
    [SerializeField]
    private CutScene[] cutScenes;
    [SerializeField]
    private Image scene;
    [SerializeField]
    private Text textBox;
    [SerializeField]
    private Vector2 withpic;
    [SerializeField]
    private Vector2 nopic;
    [SerializeField]
    private GameObject J;
    [SerializeField]
    private int nextSceneIndex;
    private bool doneWriting;

    void Start()
    {
        // With no panels nothing is written and doneWriting stays false, so J never advances.
        if (cutScenes.Length != 0)
        {
            WriteMessage(cutScenes[currentIndex]);
        }
    }

    private void Update()
    {
        // doneWriting blocks J while a line is typing, so a press cannot skip ahead or start a
        // second coroutine.
        if (doneWriting)
        {
            if (Input.GetKeyDown(KeyCode.J))
            {
                currentIndex++;
                if (currentIndex < cutScenes.Length)
                {
                    WriteMessage(cutScenes[currentIndex]);
                }
                else
                {
                    GameManager.instance.LoadtheScene(nextSceneIndex);
                }
            }
        }
    }

    private void WriteMessage(CutScene cutScene)
    {
        Vector2 position = new Vector2();
        if (cutScene.currentSprite != null)
        {
            scene.gameObject.SetActive(true);
            scene.sprite = cutScene.currentSprite;
            position = withpic;
        }else
        {
            scene.gameObject.SetActive(false);
            position = nopic;
        }

        StartCoroutine(WriteText(position, cutScene.currentDialogue));
    }

    IEnumerator WriteText(Vector2 position, string text)
    {
        J.SetActive(false);
        doneWriting = false;
        // Places the text box at the layout's x and y while keeping its current z.
        textBox.transform.localPosition = new Vector3(position.x, position.y, textBox.transform.position.z);
        textBox.text = string.Empty;
        string currentMessage = string.Empty;
        int currentChar = 0;
        // An empty dialogue skips the loop and finishes at once; otherwise the loop ends when the
        // typed copy equals the full text.
        while (currentMessage != text)
        {
            textBox.text += text[currentChar].ToString();
            currentMessage += text[currentChar].ToString();
            currentChar += 1;
            yield return null;
        }
        doneWriting = true;
        J.SetActive(true);
    }
}
