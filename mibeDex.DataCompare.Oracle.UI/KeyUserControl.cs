/*
 * Lets the user choose, for a paired table or a paired view, which index acts as the key on the
 * left and on the right, then checks that choice and stores it. Setting PairedTable or PairedView
 * fills the two key collections, and LoadKeys then builds a KeyGrid on each side from them, so one
 * of the setters must run before LoadKeys. Selecting a key in a grid, adding a custom key or
 * following the default-keys link changes the working choice held in leftSelectedIndex and
 * rightSelectedIndex and in the labels under the grids. ValidateEntry checks that working pair,
 * and SaveKeys copies it back onto the entities only for sides that changed.
 */
using System;
using System.Windows.Forms;
using mibeDex.DataCompare.Core;
using mibeDex.DataCompare.UI.Common;
using System.Text;
using mibeDex.DataCompare.Oracle.UI.Resources.Text;
using Environment = System.Environment;

namespace mibeDex.DataCompare.Oracle.UI
{
    public partial class KeyUserControl : UserControl
    {
        private const string LEFT_KEY_TEMPLATE = "({1}) {0}";
        private const string RIGHT_KEY_TEMPLATE = "{0} ({1})";

        /// <summary>
        /// Created by LoadKeys and docked into panel10 and panel11; null until LoadKeys runs.
        /// </summary>
        private KeyGrid leftKeyGrid;
        private KeyGrid rightKeyGrid;

        /// <summary>
        /// Key collections the grids display and the custom-key dialogs receive; rebuilt whenever
        /// PairedTable or PairedView is set.
        /// </summary>
        private KeyGrid.KeyGridEntityCollection leftKeys;
        private KeyGrid.KeyGridEntityCollection rightKeys;

        /// <summary>
        /// At most one of these is non-null once a setter has run: each setter clears the other,
        /// and later methods pick the table when it is set and otherwise fall back to the view.
        /// </summary>
        private PairedTable pairedTable;
        private PairedView pairedView;

        /// <summary>
        /// Working key choice per side, changed freely in the UI and written to the entities only
        /// by SaveKeys.
        /// </summary>
        private DataIndex leftSelectedIndex;
        private DataIndex rightSelectedIndex;

        #region Public members

        public PairedTable PairedTable
        {
            set
            {
                // A null value is ignored, so the previous table or view and its key collections
                // stay in place.
                if (value == null)
                {
                    return;
                }

                pairedTable = value;
                pairedView = null;

                leftKeys = new KeyGrid.KeyGridEntityCollection(pairedTable.LeftEntity, true);
                rightKeys = new KeyGrid.KeyGridEntityCollection(pairedTable.RightEntity, false);

                // The entity's selected index is added when the collection does not already hold
                // it, so a key chosen earlier still appears in the grid and can be chosen again.
                if (pairedTable.LeftEntity.SelectedIndex != null && !leftKeys.Contains(pairedTable.LeftEntity.SelectedIndex))
                {
                    leftKeys.Add(new KeyGrid.KeyGridEntity(pairedTable.LeftEntity.SelectedIndex));
                }

                if (pairedTable.RightEntity.SelectedIndex != null && !rightKeys.Contains(pairedTable.RightEntity.SelectedIndex))
                {
                    rightKeys.Add(new KeyGrid.KeyGridEntity(pairedTable.RightEntity.SelectedIndex));
                }
            }
        }

        public PairedView PairedView
        {
            set
            {
                if (value == null)
                {
                    return;
                }

                pairedView = value;
                pairedTable = null;

                leftKeys = new KeyGrid.KeyGridEntityCollection(pairedView.LeftEntity, true);
                rightKeys = new KeyGrid.KeyGridEntityCollection(pairedView.RightEntity, false);

                if (pairedView.LeftEntity.SelectedIndex != null && !leftKeys.Contains(pairedView.LeftEntity.SelectedIndex))
                {
                    leftKeys.Add(new KeyGrid.KeyGridEntity(pairedView.LeftEntity.SelectedIndex));
                }

                if (pairedView.RightEntity.SelectedIndex != null && !rightKeys.Contains(pairedView.RightEntity.SelectedIndex))
                {
                    rightKeys.Add(new KeyGrid.KeyGridEntity(pairedView.RightEntity.SelectedIndex));
                }
            }
        }

        /// <summary>
        /// Uses leftKeys and rightKeys, so PairedTable or PairedView must be set first. Each grid
        /// is loaded and its columns resized after it is docked, and LoadSelectedKeys then sets the
        /// working choice and labels from the entities.
        /// </summary>
        public void LoadKeys()
        {
            leftKeyGrid = new KeyGrid(leftKeys, true);
            panel10.Controls.Add(leftKeyGrid);
            leftKeyGrid.TabIndex = 2;
            leftKeyGrid.LoadData(false);
            leftKeyGrid.Dock = DockStyle.Fill;
            leftKeyGrid.ResizeColumns();
            leftKeyGrid.DataIndexSelected += new EventHandler<DataIndexEventArgs>(leftKeyGrid_DataIndexSelected);
            leftKeyGrid.KeyGridEntityDeleted += new EventHandler<KeyGrid.KeyGridEntityEventArgs>(leftKeyGrid_KeyGridEntityDeleted);

            rightKeyGrid = new KeyGrid(rightKeys, false);
            panel11.Controls.Add(rightKeyGrid);
            rightKeyGrid.TabIndex = 3;
            rightKeyGrid.LoadData(false);
            rightKeyGrid.Dock = DockStyle.Fill;
            rightKeyGrid.ResizeColumns();
            rightKeyGrid.DataIndexSelected += new EventHandler<DataIndexEventArgs>(rightKeyGrid_DataIndexSelected);
            rightKeyGrid.KeyGridEntityDeleted += new EventHandler<KeyGrid.KeyGridEntityEventArgs>(rightKeyGrid_KeyGridEntityDeleted);

            LoadSelectedKeys();
        }

        /// <summary>
        /// Returns false as soon as the pair is missing or incompatible; the uniqueness check runs
        /// only when UISettings enables it, and each check shows its own warning dialog on failure.
        /// </summary>
        public Boolean ValidateEntry()
        {
            Boolean valid = ValidateKeys(true);

            if (valid == false)
            {
                return false;
            }

            valid = true;
            if (UISettings.Instance.CheckCustomIndexUniqueness)
            {
                valid = ValidateUniqueness(true);
            }

            return valid;
        }

        /// <summary>
        /// Only sides whose working choice differs from GetLeftSelectedIndex or
        /// GetRightSelectedIndex are written. For example, if the entity has no selected index and
        /// the user keeps its candidate, the side counts as unchanged and SelectedIndex stays null.
        /// </summary>
        public void SaveKeys()
        {
            if (pairedTable != null)
            {
                // check if left index was changed
                if (LeftIndexChanged())
                {
                    pairedTable.LeftEntity.SelectedIndex = leftSelectedIndex;
                }
                // check if right index was changed
                if (RightIndexChanged())
                {
                    pairedTable.RightEntity.SelectedIndex = rightSelectedIndex;
                }
            }
            else
            {
                // check if left index was changed
                if (LeftIndexChanged())
                {
                    pairedView.LeftEntity.SelectedIndex = leftSelectedIndex;
                }
                // check if right index was changed
                if (RightIndexChanged())
                {
                    pairedView.RightEntity.SelectedIndex = rightSelectedIndex;
                }
            }
        }

        #endregion

        #region Private members

        /// <summary>
        /// Both working choices start as null until LoadKeys or a selection fills them.
        /// </summary>
        private void InitMembers()
        {
            leftSelectedIndex = null;
            rightSelectedIndex = null;
        }

        /// <summary>
        /// Replaces the designer texts with resource strings; it reads the controls, so it must run
        /// after InitializeComponent.
        /// </summary>
        private void CompleteLayout()
        {
            tipLabel.Text = UILabelResource.DIALOG_OBJECT_SETTINGS_INS_LABEL;
            addLeftCustomKeyLabel.Text = UILabelResource.DIALOG_OBJECT_SETTINGS_ADD_KEY_LABEL;
            addRightCustomKeyLabel.Text = UILabelResource.DIALOG_OBJECT_SETTINGS_ADD_KEY_LABEL;
            validateLink.Text = UILabelResource.DIALOG_OBJECT_SETTINGS_VALIDATE_LABEL;
            defaultKeysLink.Text = UILabelResource.DIALOG_OBJECT_SETTINGS_DEFAULT_KEYS_LABEL;
            leftKeyLabel.Text = UILabelResource.DIALOG_OBJECT_SETTINGS_LEFT_KEY_LABEL;
            rightKeyLabel.Text = UILabelResource.DIALOG_OBJECT_SETTINGS_RIGHT_KEY_LABEL;
        }

        /// <summary>
        /// Produces the text shown in a key label, which is the index name.
        /// </summary>
        private string GetKeyNameWithCode(DataIndex index, string template)
        {
            return index.Name;
        }

        /// <summary>
        /// Returns the entity's selected index, or its candidate index when none is selected; this
        /// fallback is also the baseline that LeftIndexChanged compares against.
        /// </summary>
        private DataIndex GetLeftSelectedIndex()
        {
            if (pairedTable != null)
            {
                return pairedTable.LeftEntity.SelectedIndex != null 
                    ? pairedTable.LeftEntity.SelectedIndex 
                    : pairedTable.LeftEntity.CandidateIndex;
            }
            return pairedView.LeftEntity.SelectedIndex != null 
                ? pairedView.LeftEntity.SelectedIndex 
                : pairedView.LeftEntity.CandidateIndex;
        }

        private DataIndex GetLeftCandidateIndex()
        {
            return pairedTable != null ? pairedTable.LeftEntity.CandidateIndex : pairedView.LeftEntity.CandidateIndex;
        }

        private DataIndex GetRightSelectedIndex()
        {
            if (pairedTable != null)
            {
                return pairedTable.RightEntity.SelectedIndex != null 
                    ? pairedTable.RightEntity.SelectedIndex 
                    : pairedTable.RightEntity.CandidateIndex;
            }
            return pairedView.RightEntity.SelectedIndex != null 
                ? pairedView.RightEntity.SelectedIndex 
                : pairedView.RightEntity.CandidateIndex;
        }

        private DataIndex GetRightCandidateIndex()
        {
            return pairedTable != null ? pairedTable.RightEntity.CandidateIndex : pairedView.RightEntity.CandidateIndex;
        }

        /// <summary>
        /// Two nulls are equal and one null is unequal. Otherwise the names must compare equal
        /// through StringHelper.Compare before OracleIndexSelector compares the indexes themselves.
        /// </summary>
        private bool EqualIndexes(DataIndex xIndex, DataIndex yIndex)
        {
            if (xIndex == null && yIndex == null)
            {
                return true;
            }
            if (xIndex == null && yIndex != null)
            {
                return false;
            }
            if (xIndex != null && yIndex == null)
            {
                return false;
            }
            if (StringHelper.Compare(xIndex.Name, yIndex.Name) != 0)
            {
                return false;
            }
            var selector = new OracleIndexSelector();
            return selector.EqualIndexes(xIndex, yIndex);
        }

        /// <summary>
        /// Sets the working choice on both sides to the candidate indexes, clearing a label when
        /// its candidate is null. Only the working choice changes; the entities keep their values
        /// until SaveKeys.
        /// </summary>
        private void LoadDefaultKeys()
        {
            leftSelectedIndex = GetLeftCandidateIndex();
            rightSelectedIndex = GetRightCandidateIndex();

            if (leftSelectedIndex != null)
            {
                leftKeyLabel.Text = GetKeyNameWithCode(leftSelectedIndex, LEFT_KEY_TEMPLATE);
            }
            else
            {
                leftKeyLabel.Text = String.Empty;
            }

            if (rightSelectedIndex != null)
            {
                rightKeyLabel.Text = GetKeyNameWithCode(rightSelectedIndex, RIGHT_KEY_TEMPLATE);
            }
            else
            {
                rightKeyLabel.Text = String.Empty;
            }
        }

        /// <summary>
        /// Starts the working choice from each entity's selected index, falling back to its
        /// candidate, so a side with neither shows an empty label.
        /// </summary>
        private void LoadSelectedKeys()
        {
            leftSelectedIndex = GetLeftSelectedIndex();
            rightSelectedIndex = GetRightSelectedIndex();

            if (leftSelectedIndex != null)
            {
                leftKeyLabel.Text = GetKeyNameWithCode(leftSelectedIndex, LEFT_KEY_TEMPLATE);
            }
            else
            {
                leftKeyLabel.Text = String.Empty;
            }

            if (rightSelectedIndex != null)
            {
                rightKeyLabel.Text = GetKeyNameWithCode(rightSelectedIndex, RIGHT_KEY_TEMPLATE);
            }
            else
            {
                rightKeyLabel.Text = String.Empty;
            }
        }

        /// <summary>
        /// A missing index on either side fails before compatibility is checked, so
        /// OracleIndexSelector only receives two non-null indexes.
        /// </summary>
        private bool ValidateKeys(bool quiet)
        {
            if (leftSelectedIndex == null || rightSelectedIndex == null)
            {
                DialogHelper.ShowWarningDialog(TextResource.DIALOG_OBJECT_SETTINGS_MISSING_KEYS);
                return false;
            }

            var selector = new OracleIndexSelector();
            if (!selector.CompatibleIndexes(leftSelectedIndex, rightSelectedIndex))
            {
                DialogHelper.ShowWarningDialog(String.Format(TextResource.DIALOG_OBJECT_SETTINGS_INCOMPATIBLE_KEYS, Environment.NewLine));
                return false;
            }

            return true;
        }

        /// <summary>
        /// Each side gets a status: 0 when it has no index, 1 when IsCustomIndexUnique reports it
        /// unique, 2 otherwise. Only 1 and 1 return true. For example, left 1 and right 2 adds one
        /// warning line for the right table and returns false. An OperationException is shown as a
        /// warning and also yields false.
        /// </summary>
        private bool ValidateUniqueness(bool quiet)
        {
            TableViewBase leftTableView, rightTableView;
            if (pairedTable != null)
            {
                leftTableView = pairedTable.LeftEntity;
                rightTableView = pairedTable.RightEntity;
            }
            else
            {
                leftTableView = pairedView.LeftEntity;
                rightTableView = pairedView.RightEntity;
            }
            try
            {
                int leftStatus = 0;
                if (leftSelectedIndex != null)
                {
                    leftStatus = leftTableView.IsCustomIndexUnique(leftSelectedIndex) ? 1 : 2;
                }
                int rightStatus = 0;
                if (rightSelectedIndex != null)
                {
                    rightStatus = rightTableView.IsCustomIndexUnique(rightSelectedIndex) ? 1 : 2;
                }

                StringBuilder warnings = new StringBuilder();
                // Warnings for both sides are collected first so the user sees them in a single
                // dialog.
                if (leftStatus == 2)
                {
                    warnings.AppendFormat(TextResource.KEY_UNIQUENESS_STATUS, leftSelectedIndex.Name, leftTableView.FullNameDelimited + " (left)")
                            .Append(Environment.NewLine);
                }
                if (rightStatus == 2)
                {
                    warnings.AppendFormat(TextResource.KEY_UNIQUENESS_STATUS, rightSelectedIndex.Name, rightTableView.FullNameDelimited + " (right)")
                            .Append(Environment.NewLine);
                }
                if (warnings.Length > 0)
                {
                    DialogHelper.ShowWarningDialog(warnings.ToString());
                }
                // A side with status 0 makes the result false without adding a warning.
                if (leftStatus == 1 && rightStatus == 1)
                {
                    return true;
                }
            }
            catch (OperationException e)
            {
                DialogHelper.ShowWarningDialog(e.ToString());
            }
            return false;
        }

        /// <summary>
        /// True when the working left choice differs from what the entity currently yields, its
        /// selected index or else its candidate.
        /// </summary>
        private bool LeftIndexChanged()
        {
            return EqualIndexes(leftSelectedIndex, GetLeftSelectedIndex()) == false;
        }

        private bool RightIndexChanged()
        {
            return EqualIndexes(rightSelectedIndex, GetRightSelectedIndex()) == false;
        }

        /// <summary>
        /// Updates the working choice and its label together, so the label always shows the key
        /// that SaveKeys would store.
        /// </summary>
        private void SelectLeftIndex(DataIndex index)
        {
            leftSelectedIndex = index;
            leftKeyLabel.Text = GetKeyNameWithCode(index, LEFT_KEY_TEMPLATE);
        }

        private void SelectRightIndex(DataIndex index)
        {
            rightSelectedIndex = index;
            rightKeyLabel.Text = GetKeyNameWithCode(index, RIGHT_KEY_TEMPLATE);
        }

        #endregion

        #region Event handlers

        /// <summary>
        /// The dialog is built for whichever of the table or view is set and receives the current
        /// left key collection. On OK the new index is added to the collection and the grid and
        /// becomes the left working choice.
        /// </summary>
        private void addLeftCustomKeyLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            CustomKeyForm dialog;
            if (pairedTable != null)
            {
                dialog = new CustomKeyForm(pairedTable.LeftEntity, leftKeys);
            }
            else
            {
                dialog = new CustomKeyForm(pairedView.LeftEntity, leftKeys);
            }
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                KeyGrid.KeyGridEntity entity = new KeyGrid.KeyGridEntity(dialog.Index);
                leftKeys.Add(entity);
                leftKeyGrid.AddCustomKey(entity);
                SelectLeftIndex(dialog.Index);
            }
        }

        private void addRightCustomKeyLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            CustomKeyForm dialog;
            if (pairedTable != null)
            {
                dialog = new CustomKeyForm(pairedTable.RightEntity, rightKeys);
            }
            else
            {
                dialog = new CustomKeyForm(pairedView.RightEntity, rightKeys);
            }
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                KeyGrid.KeyGridEntity entity = new KeyGrid.KeyGridEntity(dialog.Index);
                rightKeys.Add(entity);
                rightKeyGrid.AddCustomKey(entity);
                SelectRightIndex(dialog.Index);
            }
        }

        /// <summary>
        /// Returns both sides to the candidate keys without touching the grids' contents.
        /// </summary>
        private void defaultKeysLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            LoadDefaultKeys();
        }

        /// <summary>
        /// Runs the same checks as ValidateEntry and adds an information dialog when both pass.
        /// </summary>
        private void validateLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // check attributes
            if (ValidateKeys(false) == false)
            {
                return;
            }

            // check uniqueness
            if (UISettings.Instance.CheckCustomIndexUniqueness && ValidateUniqueness(false) == false)
            {
                return;
            }

            DialogHelper.ShowInfoDialog(TextResource.DIALOG_OBJECT_SETTINGS_COMPATIBLE_KEYS);
        }

        private void leftKeyGrid_DataIndexSelected(object sender, DataIndexEventArgs e)
        {
            SelectLeftIndex(e.Index);
        }

        /// <summary>
        /// Only the collection entry is removed; the working choice is left as it is, even when it
        /// is the deleted key.
        /// </summary>
        private void leftKeyGrid_KeyGridEntityDeleted(object sender, KeyGrid.KeyGridEntityEventArgs e)
        {
            leftKeys.Remove(e.KeyEntity);
        }

        private void rightKeyGrid_DataIndexSelected(object sender, DataIndexEventArgs e)
        {
            SelectRightIndex(e.Index);
        }

        private void rightKeyGrid_KeyGridEntityDeleted(object sender, KeyGrid.KeyGridEntityEventArgs e)
        {
            rightKeys.Remove(e.KeyEntity);
        }

        #endregion

        #region Constructor

        /// <summary>
        /// The steps are ordered because InitializeComponent creates the controls that
        /// CompleteLayout writes to.
        /// </summary>
        public KeyUserControl()
        {
            InitializeComponent();
            InitMembers();
            CompleteLayout();
        }

        #endregion
    }
}
