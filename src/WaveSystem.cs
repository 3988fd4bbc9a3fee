/// <summary>
/// Stops after m_waveCount waves; with 3, wave index 2 is last.
/// </summary>
public class WaveSystem : AbstractWave {
    public int m_waveCount;

    protected override bool isLastWave() {
        return m_waveIndex + 1 >= m_waveCount;
    }
}
