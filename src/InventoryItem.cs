/*
 * When a player enters its trigger, adds its item type to the shared inventory, creates the pickup
 * effect, and destroys itself.
 */
using UnityEngine;

public class InventoryItem : MonoBehaviour {
    public InventoryItemType m_itemType;

    private GameSceneLogicController m_logic;

    public GameObject sfxPickUp;

    void Awake() {
        m_logic = FindObjectOfType<GameSceneLogicController>();
    }

    void OnTriggerEnter(Collider _collider) {
        if (m_logic.isPlayer(_collider.gameObject)) {
            m_logic.m_inventory.Add(m_itemType);
            Instantiate(sfxPickUp, transform.position, transform.rotation);
            Destroy(gameObject);
        }
    }
}
