/// <summary>
/// Takes an indexed event; waves pass each starting wave's index.
/// </summary>
public interface IListenerDispatcher {
    void handleEvent(int _eventIndex);
}
