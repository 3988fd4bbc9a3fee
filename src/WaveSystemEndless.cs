public class WaveSystemEndless : AbstractWave {
}
