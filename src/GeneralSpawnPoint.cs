using UnityEngine;

/// <summary>
/// Spawns m_spawnable when triggered or when a dispatched event arrives.
/// </summary>
public class GeneralSpawnPoint : TriggerTarget, IListenerDispatcher {
    public GameObject m_spawnable;

    public override void trigger() {
        
    }

    public void handleEvent(int _eventIndex) {
            
    }

    public void spawn() {
               
    }
}
