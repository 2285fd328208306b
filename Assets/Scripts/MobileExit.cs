/*
 * Quits the app when Escape is pressed twice within about a second, and keeps this object alive
 * across scene loads.
 */
using UnityEngine;

public class MobileExit : MonoBehaviour
{
    public float ButtonCooler = 1.0f;
    public int ButtonCount;
    void Start()
    {
        DontDestroyOnLoad(this.gameObject);
    }
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // On the first press the count is 0, so the timer restarts at 1.0 and the count
            // becomes 1. A second press before the timer falls to 0 quits; otherwise the count
            // resets to 0.
            if (ButtonCooler > 0 && ButtonCount == 1)
            {
                Application.Quit();
            }
            else
            {
                ButtonCooler = 1.0f;
                ButtonCount += 1;
            }
        }
        if (ButtonCooler > 0)
        {
            ButtonCooler -= Time.deltaTime;
        }
        else
        {
            ButtonCount = 0;
        }
    }
}
