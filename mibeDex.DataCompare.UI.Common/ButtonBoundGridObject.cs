/*
 * Holds one paired object together with the grid entity type it is shown under, and lets callers
 * switch its inclusion flag. SetIncludeStatus sets Included only when the pair is a PairedTable or
 * PairedView; for any other object, including null, it does nothing.
 */
using mibeDex.DataCompare.Core;


namespace mibeDex.DataCompare.UI.Common
{
    public class ButtonBoundGridObject
    {
        private object pair;
        private GridEntityTypeEnum entityType;


        public ButtonBoundGridObject(object pair, GridEntityTypeEnum entityType)
        {
            this.pair = pair;
            this.entityType = entityType;
        }

        public object Pair
        {
            get { return this.pair; }
        }

        public GridEntityTypeEnum EntityType
        {
            get { return this.entityType; }
        }

        public void SetIncludeStatus(bool value)
        {
            PairedTable foundTable = this.pair as PairedTable;

            if (foundTable != null)
            {
                foundTable.Included = value;
            }
            else
            {
                PairedView foundView = this.pair as PairedView;

                if (foundView != null)
                {
                    foundView.Included = value;
                }
            }
        }
    }
}
