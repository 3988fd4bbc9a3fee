public class WaveSystem : AbstractWave {
}
