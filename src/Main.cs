using UnityEngine;

/// <summary>
/// Unity calls Start, Update and FixedUpdate on this component by name, so those signatures must
/// stay as they are.
/// </summary>
public class Main : MonoBehaviour {
	private TheGame m_game;
	private AudioManager m_audioManager;

	// Core code...
	public void Start () {
		m_game = new TheGame();
		m_audioManager = new AudioManager();
	}
	// Runs every frame...
	public void Update () {
		m_game.update();
	}
	// Runs every physics iteration...
	public void FixedUpdate () {
		m_game.fixedUpdate();
	}
}
