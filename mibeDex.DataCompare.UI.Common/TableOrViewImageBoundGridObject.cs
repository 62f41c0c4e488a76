/*
 * Wraps a pair object together with its entity type so a grid cell can show a table or view image
 * for it. The pair is held as a plain object. SetIncludeStatus writes the Included flag when the
 * pair is a PairedTable or PairedView and does nothing for any other object.
 */
using System;

using mibeDex.DataCompare.Core;
using mibeDex.DataCompare.UI.Common.Factory;

namespace mibeDex.DataCompare.UI.Common
{
    public sealed class TableOrViewImageBoundGridObject
    {
        private Object pair;
        private GridEntityTypeEnum entityType;

        public TableOrViewImageBoundGridObject(object pair, GridEntityTypeEnum entityType)
        {
            this.pair = pair;
            this.entityType = entityType;
        }

        public Object Pair
        {
            get { return pair; }
        }

        public GridEntityTypeEnum EntityType
        {
            get { return entityType; }
        }

        public void SetIncludeStatus(bool value)
        {
            PairedTable pairedTable = pair as PairedTable;
            if (pairedTable != null)
            {
                pairedTable.Included = value;
            }
            else
            {
                PairedView pairedView = pair as PairedView;
                if (pairedView != null)
                {
                    pairedView.Included = value;
                }
            }
        }
    }
}
