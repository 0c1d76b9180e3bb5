namespace f4vmdi.flashcall
{
    /// <summary>
    /// A call from the movie as FlashCallFactory reads it.
    /// </summary>
    public class FlashCall : IFlashCall
    {
        private FlashCallParameter[] parameters;

        public FlashCall(FlashCallParameter[] parameters)
        {
            this.parameters = parameters;
        }

        public FlashCallParameter[] getParameters()
        {
            return parameters;
        }
    }
}
