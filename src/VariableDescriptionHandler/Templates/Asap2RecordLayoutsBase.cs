namespace torneTec.Veos.Common.Components.VariableDescriptionHandler.Templates
{
    using System.Text;

    /// <summary>
    /// Base class of the generated template class: collects the template's output.
    /// </summary>
    public class Asap2RecordLayoutsBase
    {
        private readonly StringBuilder generationEnvironment = new StringBuilder();

        /// <summary>
        /// Gets the text written so far.
        /// </summary>
        protected StringBuilder GenerationEnvironment
        {
            get { return generationEnvironment; }
        }

        /// <summary>
        /// Appends text to the output.
        /// </summary>
        public void Write(string textToAppend)
        {
            generationEnvironment.Append(textToAppend);
        }
    }
}
