namespace f4vmdi.flashcall
{
    /// <summary>
    /// One argument of a call from the movie: a string, a double, a bool or null.
    /// </summary>
    public class FlashCallParameter
    {
        private object value;

        public FlashCallParameter(object value)
        {
            this.value = value;
        }

        public object getValue()
        {
            return value;
        }
    }
}
