/// <summary>
/// Never reports a last wave, so each cleared wave starts another.
/// </summary>
public class WaveSystemEndless : AbstractWave {
    protected override bool isLastWave() {
        return false;
    }
}
