/*
 * Contract for a view model offering load, save, add, edit and delete commands and a data source
 * collection of the model type, all settable so a controller can assign them.
 */
using System.Windows.Controls;
using System.Windows.Input;
using Minolor.Common.Collections;

namespace Minolor.Core.ViewModel
{
    public interface ICrudViewModel<TModel>:IUIViewModel
    {
        #region Propeties
      

        ICommand LoadDataCommand { get; set;}

        ICommand SaveDataCommand { get; set;}

        ICommand AddEntityCommand { get; set; }

        ICommand EditEntityCommand { get; set; }

        ICommand DeleteEntityCommand { get; set; }

        ObservableCollection<TModel> DataSource { get; set; }
        #endregion
    }
}
