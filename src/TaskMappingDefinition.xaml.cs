/*
 * Provides a WPF dialog for choosing how a task mapping is identified: not at all, by a filter, by
 * a flag field, or by a text field with a value to match. The constructor stores the starting
 * choice. Window_Loaded fills the three combo boxes, checks the matching radio button, selects the
 * stored field name and shows the stored text. Each radio button's Checked handler enables only
 * the combo box for the checked choice. The OK button writes the final choice back into the fields
 * that Relationship, FieldName and TextValue return. The dependency properties let the caller
 * relabel the title and the radio buttons.
 */
using System.Windows;
using System.Windows.Controls;
using SPAInternal;

namespace Renderers
{
    /// <summary>
    /// Interaction logic for TaskMappingDefinition.xaml
    /// </summary>
    public partial class TaskMappingDefinition : Window
    {
        /// <summary>
        /// The starting values passed to the constructor, replaced by buttonOK_Click with the
        /// chosen values.
        /// </summary>
        private MappingRelationship relationship;
        private ProjectUtils projectUtils = new ProjectUtils();
        private string fieldName = "";
        private string textValue = "";

        public string MappingHeaderText
        {
            get { return (string)GetValue(MappingHeaderTextProperty); }
            set { SetValue(MappingHeaderTextProperty, value); }
        }

        public string NotIdentifiedText
        {
            get { return (string)GetValue(NotIdentifiedTextProperty); }
            set { SetValue(NotIdentifiedTextProperty, value); }
        }
        public string CustomFlagText
        {
            get { return (string)GetValue(CustomFlagTextProperty); }
            set { SetValue(CustomFlagTextProperty, value); }
        }

        public string CustomTextFieldText
        {
            get { return (string)GetValue(CustomTextFieldTextProperty); }
            set { SetValue(CustomTextFieldTextProperty, value); }
        }
        public string CustomFilterText
        {
            get { return (string)GetValue(CustomFilterTextProperty); }
            set { SetValue(CustomFilterTextProperty, value); }
        }

        public MappingRelationship Relationship
        {
            get { return relationship; }
        }
        public string FieldName
        {
            get { return fieldName; }
        }
        public string TextValue
        {
            get { return textValue; }
        }

        /// <summary>
        /// Each label property defaults to an empty string, so its change callback runs only when a
        /// caller sets a different value.
        /// </summary>
        public static readonly DependencyProperty MappingHeaderTextProperty=
            DependencyProperty.Register("MappingHeaderText", typeof(string), typeof(TaskMappingDefinition),new UIPropertyMetadata(string.Empty, MappingHeaderTextChanged));
        public static readonly DependencyProperty NotIdentifiedTextProperty =
            DependencyProperty.Register("NotIdentifiedText", typeof(string), typeof(TaskMappingDefinition), new UIPropertyMetadata(string.Empty, NotIdentifiedTextChanged));
        public static readonly DependencyProperty CustomFlagTextProperty =
            DependencyProperty.Register("CustomFlagText", typeof(string), typeof(TaskMappingDefinition), new UIPropertyMetadata(string.Empty, CustomFlagTextChanged));
        public static readonly DependencyProperty CustomTextFieldTextProperty =
            DependencyProperty.Register("CustomTextFieldText", typeof(string), typeof(TaskMappingDefinition), new UIPropertyMetadata(string.Empty, CustomTextFieldTextChanged));
        public static readonly DependencyProperty CustomFilterTextProperty =
            DependencyProperty.Register("CustomFilterText", typeof(string), typeof(TaskMappingDefinition), new UIPropertyMetadata(string.Empty, CustomFilterTextChanged));


        /// <summary>
        /// The starting values are stored before InitializeComponent, and Window_Loaded reads them
        /// back. The dialog is owned by the application's main window.
        /// </summary>
        public TaskMappingDefinition(MappingRelationship relationship, string fieldName,string textValue)
        {
            this.fieldName = fieldName;
            this.textValue = textValue;
            this.relationship = relationship;
            Owner = Application.Current.MainWindow;
            InitializeComponent();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // The lists must be filled before UpdateFilterText, because selecting the stored name
            // needs it to be among the combo box items.
            comboBoxFilterList.ItemsSource=projectUtils.GetFilterList();
            comboBoxFlagFields.ItemsSource=ProjectUtils.GetUserDefinableFlagFields();
            comboBoxTextFields.ItemsSource=ProjectUtils.GetUserDefinableStringFields();
  
            // Checking a radio button runs its Checked handler, which sets which combo box is
            // enabled. UpdateFilterText then uses the stored relationship to choose which combo
            // box receives the field name.
            SetRelationshipRadioButton(relationship);
            UpdateFilterText(fieldName);
            textBoxCustomTextValue.Text = textValue;
            Activate();
      
        }

        /// <summary>
        /// Starts from NotIdentified with empty strings, so that choice returns nothing else. Each
        /// checked option then overrides these values, and the text value is kept only for a
        /// text-field mapping. Setting DialogResult to true closes the dialog with a positive
        /// result.
        /// </summary>
        private void buttonOK_Click(object sender, RoutedEventArgs e)
        {
            textValue = "";
            fieldName = "";            
            relationship=MappingRelationship.NotIdentified;
            if (radioButtonCustomFilter.IsChecked ?? false)
            {
                fieldName = comboBoxFilterList.Text;
                relationship = MappingRelationship.Filter;
            }
            if (radioButtonCustomFlag.IsChecked ?? false) 
            {
                fieldName = comboBoxFlagFields.Text;
                relationship = MappingRelationship.FlagField;
            }
            if (radioButtonCustomText.IsChecked ?? false)
            {
                fieldName = comboBoxTextFields.Text;
                relationship = MappingRelationship.TextField;
                textValue = textBoxCustomTextValue.Text;
            }
            DialogResult = true;
        }

        /// <summary>
        /// Checks the radio button for the given relationship. A value not listed leaves all of
        /// them as they are.
        /// </summary>
        private void SetRelationshipRadioButton(MappingRelationship relationship)
        {
            switch (relationship)
            {
                case MappingRelationship.Filter:
                    radioButtonCustomFilter.IsChecked = true;
                    break;
                case MappingRelationship.FlagField:
                    radioButtonCustomFlag.IsChecked = true;
                    break;
                case MappingRelationship.NotIdentified:
                    radioButtonNotIdentified.IsChecked = true;
                    break;
                case MappingRelationship.TextField:
                    radioButtonCustomText.IsChecked = true;
                    break;
            }
        }

        #region Dependency Property Changes

        /// <summary>
        /// Turns a new header value into the window title.
        /// </summary>
        private static void MappingHeaderTextChanged(DependencyObject source, DependencyPropertyChangedEventArgs e)
        {
            TaskMappingDefinition control = source as TaskMappingDefinition;
            control.UpdateMappingHeaderText(e.NewValue.ToString());
        }
        private void UpdateMappingHeaderText(string newText)
        {
            Title = newText;
        }

        /// <summary>
        /// The remaining label callbacks copy the new value into the content of the matching radio
        /// button.
        /// </summary>
        private static void NotIdentifiedTextChanged(DependencyObject source, DependencyPropertyChangedEventArgs e)
        {
            TaskMappingDefinition control = source as TaskMappingDefinition;
            control.UpdateNotIdentifiedText(e.NewValue.ToString());
        }
        private void UpdateNotIdentifiedText(string newText)
        {
            radioButtonNotIdentified.Content = newText;
        }


        private static void CustomFlagTextChanged(DependencyObject source, DependencyPropertyChangedEventArgs e)
        {
            TaskMappingDefinition control = source as TaskMappingDefinition;
            control.UpdateCustomFlagText(e.NewValue.ToString());
        }
        private void UpdateCustomFlagText(string newText)
        {
            radioButtonCustomFlag.Content = newText;
        }


        private static void CustomTextFieldTextChanged(DependencyObject source, DependencyPropertyChangedEventArgs e)
        {
            TaskMappingDefinition control = source as TaskMappingDefinition;
            control.UpdateCustomTextFieldText(e.NewValue.ToString());
        }
        private void UpdateCustomTextFieldText(string newText)
        {
            radioButtonCustomText.Content = newText;
        }


        private static void CustomFilterTextChanged(DependencyObject source, DependencyPropertyChangedEventArgs e)
        {
            TaskMappingDefinition control = source as TaskMappingDefinition;
            control.UpdateCustomFilterText(e.NewValue.ToString());
        }

        private void UpdateCustomFilterText(string newText)
        {
            radioButtonCustomFilter.Content = newText;
        }


        private static void TextFieldValueChanged(DependencyObject source, DependencyPropertyChangedEventArgs e)
        {
            TaskMappingDefinition control = source as TaskMappingDefinition;
            control.UpdateTextFieldValue(e.NewValue.ToString());
        }
        private void UpdateTextFieldValue(string newText)
        {
            textBoxCustomTextValue.Text = newText;
        }

        private static void FieldNameValueChanged(DependencyObject source, DependencyPropertyChangedEventArgs e)
        {
            TaskMappingDefinition control = source as TaskMappingDefinition;
            control.UpdateFieldNameValue(e.NewValue.ToString());
        }
        private void UpdateFieldNameValue(string newText)
        {
            UpdateFilterText(newText);
        }

        /// <summary>
        /// Selects filterName in the combo box that belongs to the current relationship field, not
        /// to any argument. NotIdentified selects nothing.
        /// </summary>
        private void UpdateFilterText(string filterName)
        {
            switch (relationship)
            {
                case MappingRelationship.Filter:
                    comboBoxFilterList.SelectedItem = filterName;
                    break;
                case MappingRelationship.FlagField:
                    comboBoxFlagFields.SelectedItem = filterName;
                    break;
                case MappingRelationship.TextField:
                    comboBoxTextFields.SelectedItem = filterName;
                    break;
            }

        }



        #endregion



        private void radioButtonNotIdentified_Checked(object sender, RoutedEventArgs e)
        {
            UpdateControls();
        }

        private void radioButtonCustomText_Checked(object sender, RoutedEventArgs e)
        {
            UpdateControls();
        }

        private void radioButtonCustomFilter_Checked(object sender, RoutedEventArgs e)
        {
            UpdateControls();
        }

        private void radioButtonCustomFlag_Checked(object sender, RoutedEventArgs e)
        {
            UpdateControls();
        }

        /// <summary>
        /// Enables each combo box only while its own radio button is checked. A null IsChecked
        /// counts as unchecked.
        /// </summary>
        private void UpdateControls()
        {
            comboBoxFilterList.IsEnabled = radioButtonCustomFilter.IsChecked??false;
            comboBoxFlagFields.IsEnabled = radioButtonCustomFlag.IsChecked??false;
            comboBoxTextFields.IsEnabled = radioButtonCustomText.IsChecked ??false;

        }
    }
}
