/*
 * Holds shared UI references and toggles the HUD; canvasUI serves as the panel background and the
 * two side panels hold the UI.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIManager : MonoBehaviour
{
    public static UIManager instance;
    public Animator autopilotAnim;
    public Text cooldownText;
    public Text score;
    [SerializeField]
    private GameObject leftPanelUI, rightPanelUI, canvasUI;
    [SerializeField]
    private Image descobj;
    [SerializeField]
    private Sprite obj, desc;
    public Text description;

    private void Awake()
    {
        instance = this;
    }

    public void SetAnimBool(Animator anim, string ID, bool state)
    {
        anim.SetBool(ID, state);
    }

    public void SetTextString(Text text, string message)
    {
        text.text = message;
    }

    public void ShowPanelBGs()
    {
        canvasUI.SetActive(true);
    }

    public void HidePanelBGs()
    {
        canvasUI.SetActive(false);
    }

    public void ShowPanelUIs()
    {
        // Showing the panels also shows the background, while hiding them leaves the background as
        // it is.
        ShowPanelBGs();
        leftPanelUI.SetActive(true);
        rightPanelUI.SetActive(true);
    }

    //should be used when the index of the scene is either cutscene or menu (or not when inside space)
    public void HidePanelUIs()
    {
        leftPanelUI.SetActive(false);
        rightPanelUI.SetActive(false);
    }

    public void ChangeDescObj(bool isObj)
    {
        // true shows the obj sprite, used in travel and mission scenes; false shows the desc
        // sprite, used for ship selection.
        if(isObj)
        {
            descobj.sprite = obj;
        }else
        {
            descobj.sprite = desc;
        }
    }
}
