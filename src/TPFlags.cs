/*
 * Serializable record of a name, an amount and its ingredient unit.
 */
using System;

/// <summary>
/// TPFlags
/// </summary>

[System.Serializable]
public class TPFlags {
    public string name;
    public int amount;
    public IngredientUnit unit;
}
