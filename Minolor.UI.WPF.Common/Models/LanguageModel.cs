/*
 * Holds a language's name and description as bindable strings keyed by an int. Each setter raises
 * a change notification only when the value actually changes. Assigning a string equal by value to
 * the stored one is ignored.
 */
using Minolor.Common.Data.Model;

namespace Minolor.UI.WPF.Common.Models
{
    public class LanguageModel : ModelBase<int>
    {
        private string _name;

        public string Name
        {
            get { return _name; }
            set
            {
                if (_name == value)
                {
                    return;
                }
                _name = value;
                RaisedPropertyChanged(() => this.Name);
            }
        }
        private string _description;

        public string Description
        {
            get { return _description; }
            set
            {
                if (_description == value)
                {
                    return;
                }
                _description = value;
                RaisedPropertyChanged(() => this.Description);
            }
        }
    }
}
