using UnityEngine;

/// <summary>
/// Pickup that adds m_itemType to the inventory and plays sfxPickUp on contact.
/// </summary>
public class InventoryItem : MonoBehaviour {
    public InventoryItemType m_itemType;

    private GameSceneLogicController m_logic;

    public GameObject sfxPickUp;

    void Awake() {
        
    }

    void OnTriggerEnter(Collider _collider) {
        
    }
}
