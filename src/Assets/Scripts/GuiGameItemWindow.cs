/*
 * Closing this window restores normal time and hero control, then destroys the window.
 */
using UnityEngine;

public class GuiGameItemWindow : MonoBehaviour
{

    public GameObject Closed;

    void Start()
    {
        UIEventListener.Get(Closed).onClick = OnClosed;
    }

    void OnClosed(GameObject button)
    {
        Time.timeScale = 1;
        GameDataManager.gameInfo.isHeroAction = true;
        Destroy(gameObject);
    }
}
