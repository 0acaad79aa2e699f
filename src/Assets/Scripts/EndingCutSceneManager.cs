/*
 * Shows one closing panel chosen by the ship stored in GameManager and types its dialogue one
 * character per frame. When J is pressed after typing ends, it returns to the title scene. It uses
 * the same CutScene panel type, layout positions and typing steps as the opening sequence.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class EndingCutSceneManager : MonoBehaviour
{
    [SerializeField]
    private CutScene ivyCut, chronosCut;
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
    private bool doneWriting;

    void Start()
    {
        // Only the exact ID "ivy" picks ivyCut; any other value, including an unset ship, shows
        // chronosCut.
        if (GameManager.instance.MyShipID == "ivy")
        {
            WriteMessage(ivyCut);
        }
        else
        {
            WriteMessage(chronosCut);
        }
    }

    private void Update()
    {
        if (doneWriting)
        {
            if(Input.GetKeyDown(KeyCode.J))
            {
                GameManager.instance.LoadtheScene((int)SceneList.Title_Scene);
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
        }
        else
        {
            scene.gameObject.SetActive(false);
            position = nopic;
        }

        StartCoroutine(WriteText(position, cutScene.currentDialogue));
    }

    /// <summary>
    /// Hides the J prompt and keeps doneWriting false until the last character has been typed.
    /// </summary>
    IEnumerator WriteText(Vector2 position, string text)
    {
        J.SetActive(false);
        doneWriting = false;
        textBox.transform.localPosition = new Vector3(position.x, position.y, textBox.transform.position.z);
        textBox.text = string.Empty;
        string currentMessage = string.Empty;
        int currentChar = 0;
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
