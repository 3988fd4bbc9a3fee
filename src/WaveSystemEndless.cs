/// <summary>
/// Starts wave after wave, without end.
/// </summary>
public class WaveSystemEndless : AbstractWave {
    protected override bool isLastWave() {
        return false;
    }
}
