/// <summary>
/// What setAIEntity configures an AI from.
/// </summary>
public class AIEntity {
}
