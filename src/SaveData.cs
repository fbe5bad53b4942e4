/*
 * A lazily created singleton that stores the music setting as an int under one PlayerPrefs key; it
 * reads 0 until setMusicTag writes a value.
 */
using UnityEngine;

public class SaveData {
    private static SaveData instance;
    /// <summary>
    /// 声音设置key
    /// </summary>
    private string saveMusicKey = "MUSIC_KEY_TEST_1";

    public static SaveData GetIns() {
        if (instance == null) { instance = new SaveData(); }
        return instance;
    }
    /// <summary>
    /// 是否打开声音
    /// </summary>
    /// <returns></returns>
    public int isOpenMusic() {
        return PlayerPrefs.GetInt(saveMusicKey, 0);
    }
    public void setMusicTag(int tag) {
        PlayerPrefs.SetInt(saveMusicKey, tag);
    }
}
