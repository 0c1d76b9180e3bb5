namespace f4vmdi.flashcall
{
    /// <summary>
    /// A call the movie makes to its host: its arguments in order.
    /// </summary>
    public interface IFlashCall
    {
        FlashCallParameter[] getParameters();
    }
}
