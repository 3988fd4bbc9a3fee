/// <summary>
/// Enum of inventory entries; it declares no named values.
/// </summary>
public enum InventoryItemType {
}
