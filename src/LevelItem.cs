/*
 * Serializable pairing of a level with its two unlockable item types and numbers.
 */
using UnityEngine;

[System.Serializable]

public class LevelItem{

    public tipItema tipItema1;
    public redniBrojItema redniBrojItema1;

    public tipItema tipItema2;
    public redniBrojItema redniBrojItema2;
    public int level = 2;
    
    
}
