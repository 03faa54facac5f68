/*
 * Pairs a Parameter with the string value shown for it. EditableListView.AddListItem stores it as
 * a row's Tag, and a non-null Tag is what makes a row editable there.
 */
namespace Config770
{
    using Velledex.FoundationFieldbus;

    public class ListItemAttr
    {
        // data attributes of this class
        private Parameter node = null;
        private string strValue;
        /// <summary>
        /// Constructs the list item attribute.
        /// </summary>
        public ListItemAttr(Parameter node, string value)
        {
            this.node = node;
            this.strValue = value;
        }

        public Parameter Node
        {
            get
            {
                return node;
            }
            set
            {
                node = value;
            }
        }

        public string Value
        {

            get
            {
                return strValue;
            }
            set
            {
                strValue = value;
            }

        }
    }
}
