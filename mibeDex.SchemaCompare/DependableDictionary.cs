using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using mibeDex.ObjectSchema;
using mibeDex.telneLio;

namespace mibeDex.SchemaCompare
{
    #region DependableDictionary

    internal class DependableDictionary:             
        System.Collections.ObjectModel.KeyedCollection<Guid, EntityPairBase>
    {
        /// <summary>
        /// Pairs are keyed by their Id, so two pairs with the same Id cannot both be added.
        /// </summary>
        protected override Guid GetKeyForItem(EntityPairBase item)
        {
            return item.Id;
        }
    } 
    #endregion
}
