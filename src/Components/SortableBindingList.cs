using System.Collections.Generic;
using System.ComponentModel;

namespace Jalnerel.Colorimeter.Components
{
    public class SortableBindingList<T> : BindingList<T>
    {
        public void Sort()
        {
            // Sorts the backing list in place using the default comparer, so T must be comparable,
            // then tells bound controls that the whole list changed.
            if (this.Items is List<T> baseList)
            {
                baseList.Sort();
                this.ResetBindings();
            } 
        }
    }
}
