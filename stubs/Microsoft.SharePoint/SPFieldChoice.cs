// Stand-in for Microsoft.SharePoint.SPFieldChoice: a choice column of a list; its choices are the
// Choice elements of its Field element, and Update() writes them back.
using System.Collections.Generic;
using System.Collections.Specialized;

namespace Microsoft.SharePoint
{
    public class SPFieldChoice : SPField
    {
        private readonly StringCollection mChoices = new StringCollection();

        internal SPFieldChoice(IEnumerable<string> choices)
        {
            foreach (string choice in choices)
                mChoices.Add(choice);
        }

        public StringCollection Choices
        {
            get { return mChoices; }
        }

        public void Update(bool pushChangesToLists)
        {
            SPStandIn.Save();
        }
    }
}
