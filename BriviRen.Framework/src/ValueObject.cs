namespace BriviRen.Framework
{
    /// <summary>
    /// A label-value pair for dropdowns built from configuration items.
    /// </summary>
    public class ValueObject
    {
        /// <summary>
        /// The value of item in configuration.
        /// </summary>
        private string _value;

        /// <summary>
        /// The label of item in configuration.
        /// </summary>
        private string _label;

        /// <summary>
        /// Leaves Value and Label null.
        /// </summary>
        public ValueObject()
        {

        }

        /// <summary>
        /// Constructs the object that contain label-value object.
        /// </summary>
        /// <param name="v">Containing value.</param>
        /// <param name="l">Containning lable.</param>
        public ValueObject(string v, string l)
        {
            this.Value = v;
            this.Label = l;
        }

        public string Value
        {
            get { return _value; }
            set { _value = value; }
        }

        /// <summary>
        /// Gets and sets value of label in the configuration file.
        /// </summary>
        public string Label
        {
            get { return _label; }
            set { _label = value; }
        }

    }
}
