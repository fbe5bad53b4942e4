/*
 * Serializable pair of start and countdown values, one entry of LandEntity.growList.
 */
using UnityEngine;

[System.Serializable]
public class LandConfigList 
{
    public int start;
    public int countdown;
}
