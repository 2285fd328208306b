/*
 * Handlers that play or stop this object's AudioSource, show the next button and end a cleaning
 * effect. Each effect handler adds one to the shared AppController.AnimsCount, which the drag
 * scripts compare with their thresholds (4, 8, 12, 15) before unlocking the next step.
 */
using UnityEngine;

public class Anims : MonoBehaviour
{
    public GameObject RespectiveSplash;
    public int type;   // 0 = Dirt, 1 = Plunge, 2 = Liquid  
    public GameObject BtnNext;

    // Play Sound
    void PlaySound()
    {
        if (AppController.isMusic)
            GetComponent<AudioSource>().Play();
    }

    // Stop Sound
    void StopSound()
    {
        if (GetComponent<AudioSource>().isPlaying)
        {
            GetComponent<AudioSource>().Stop();
        }
    }

    // Next Button
    void NextButton()
    {
        BtnNext.SetActive(true);
    }

    // Dirt Anim
    void DirtAnim()
    {
        AppController.AnimsCount += 1;
        // Only type 0 shows its splash here; other types just hide.
        if (type == 0)
            RespectiveSplash.SetActive(true);
        gameObject.SetActive(false);
    }

    // Plunge Anim
    void PlungeAnim()
    {
        AppController.PlungeAnimDone = true;
        AppController.AnimsCount += 1;
        RespectiveSplash.SetActive(true);
        gameObject.SetActive(false);

    }

    // Liquid Bottle Anim
    void LiquidBottle()
    {
        AppController.AnimsCount += 1;
        RespectiveSplash.SetActive(true);
    }
}
