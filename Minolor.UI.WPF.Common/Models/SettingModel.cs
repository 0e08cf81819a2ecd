/*
 * Pairs a setting's display name with a command to run for it, keyed by a Guid, so each entry in a
 * settings list can bind to its own action. Both setters notify only on change.
 */
using Minolor.Common.Data.Model;
using System;
using System.Windows.Input;

namespace Minolor.UI.WPF.Common.Models
{
    public class SettingModel : ModelBase<Guid>
    {
        private string _settingName;

        private ICommand _relatedAction;
        public ICommand RelatedAction
        {
            get { return _relatedAction; }
            set
            {
                if (_relatedAction == value)
                {
                    return;
                }
                _relatedAction = value;
                // The property name is passed here as a string literal rather than the lambda form
                // the other models use, so renaming the property means changing this text as well.
                this.RaisedPropertyChanged("RelatedAction");
            }
        }


        public string SettingName
        {
            get { return _settingName; }
            set 
            {
                if (_settingName == value)
                {
                    return;
                }
                _settingName = value;
                this.RaisedPropertyChanged("SettingName");
            }
        }
    }
}
