using UnityEngine;
/// <summary>
/// Holds the inspector's weapons and the default weapon of each slot.
/// </summary>
public class GameInventory : MonoBehaviour
{
    public static GameInventory instance;

    [System.Serializable]
    public class InventoryInformation
    {
        public string inventoryTitle;
        public string inventoryDescription;
        public int accuracy;
        public int fireRate;
        public float reloadTime;
        public int magazine;
        public InventoryGame.buyingType buyingType;
        public int inventoryPrice;
        public InventoryGame.gunType gunType;
    }

    public InventoryInformation[] allInventoryInformation;

    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
    }

    public InventoryInformation getSelectedInventoryInformation(int index)
    {
        return allInventoryInformation[index];
    }

    /// The first Primary weapon's index: the primary slot's default while none is saved.
    public int PrimaryWeaponIndex()
    {
        return FirstWeaponIndex(InventoryGame.gunType.Primary);
    }

    /// The first Secondary weapon's index: the secondary slot's default while none is saved.
    public int SecondaryWeaponIndex()
    {
        return FirstWeaponIndex(InventoryGame.gunType.Secondary);
    }

    int FirstWeaponIndex(InventoryGame.gunType gunType)
    {
        for (int i = 0; i < allInventoryInformation.Length; i++)
        {
            if (allInventoryInformation[i].gunType == gunType)
            {
                return i;
            }
        }
        return -1;
    }
}
