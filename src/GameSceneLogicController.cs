using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The scene's logic: the players (set in the scene) and the AIs that TheGame runs each frame.
/// </summary>
public class GameSceneLogicController : MonoBehaviour {
    public GameObject[] m_players;
    public List<AIController> m_activeAIs = new List<AIController>();
}
