/// <summary>
/// What a pooled object gets with onPoolBorrow.
/// </summary>
public class PoolTicket {
}
