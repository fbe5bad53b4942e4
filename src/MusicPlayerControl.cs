/*
 * Plays one-shot sound effects for button clicks, rewards and water, but only when the saved music
 * flag reads 0. Each public method starts a coroutine that waits one frame and then plays the
 * matching clip at this object's position.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class MusicPlayerControl : MonoBehaviour
{
    public AudioClip btnClickAudio;

    public AudioClip btnRewardAudio;

    public AudioClip waterAudio;

    public void playBtnAudio()
    {
        if (SaveData.GetIns().isOpenMusic() == 0)
        {
            StartCoroutine(playAudio(1));
        }
    }

    public void playgetRewardAudio()
    {
        if (SaveData.GetIns().isOpenMusic() == 0)
        {
            StartCoroutine(playAudio(2));
        }
    }

    public void playColudWaterAudio()
    {
        if (SaveData.GetIns().isOpenMusic() == 0)
        {
            StartCoroutine(playAudio(3));
        }
    }

      private IEnumerator playAudio(int type)
    {
        yield return null;
        // Type codes are 1 for click, 2 for reward and 3 for water; any other value plays nothing.
        if (type == 1)
        {
            AudioSource.PlayClipAtPoint(btnClickAudio, transform.position);
        }
        if (type == 2)
        {
            AudioSource.PlayClipAtPoint(btnRewardAudio, transform.position);
        }

        if (type == 3)
        {
            AudioSource.PlayClipAtPoint(waterAudio, transform.position);
        }
    }
}
