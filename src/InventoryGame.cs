/// <summary>
/// Holds the inventory's enums: how a weapon is bought and the slot it is equipped in.
/// </summary>
public class InventoryGame
{
    public enum buyingType { Cash, Medal }
    public enum gunType { Primary, Secondary }
}
