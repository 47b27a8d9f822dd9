namespace JalleZa.Revit.SmartDimensions.Forms
{
    partial class FormCategoryShowDataForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.listViewReferences = new System.Windows.Forms.ListView();
            this.columnHeaderElement = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderFace = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderPoint = new System.Windows.Forms.ColumnHeader();
            this.panelButtons = new System.Windows.Forms.Panel();
            this.buttonClose = new System.Windows.Forms.Button();
            this.panelButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // listViewReferences
            // 
            this.listViewReferences.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderElement,
            this.columnHeaderFace,
            this.columnHeaderPoint});
            this.listViewReferences.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewReferences.FullRowSelect = true;
            this.listViewReferences.Location = new System.Drawing.Point(0, 0);
            this.listViewReferences.Name = "listViewReferences";
            this.listViewReferences.Size = new System.Drawing.Size(484, 225);
            this.listViewReferences.TabIndex = 0;
            this.listViewReferences.UseCompatibleStateImageBehavior = false;
            this.listViewReferences.View = System.Windows.Forms.View.Details;
            // 
            // columnHeaderElement
            // 
            this.columnHeaderElement.Text = "Element";
            this.columnHeaderElement.Width = 180;
            // 
            // columnHeaderFace
            // 
            this.columnHeaderFace.Text = "Face";
            this.columnHeaderFace.Width = 120;
            // 
            // columnHeaderPoint
            // 
            this.columnHeaderPoint.Text = "Point";
            this.columnHeaderPoint.Width = 160;
            // 
            // panelButtons
            // 
            this.panelButtons.Controls.Add(this.buttonClose);
            this.panelButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelButtons.Location = new System.Drawing.Point(0, 225);
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Size = new System.Drawing.Size(484, 36);
            this.panelButtons.TabIndex = 1;
            // 
            // buttonClose
            // 
            this.buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonClose.Location = new System.Drawing.Point(397, 6);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(75, 23);
            this.buttonClose.TabIndex = 0;
            this.buttonClose.Text = "Close";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // FormCategoryShowDataForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonClose;
            this.ClientSize = new System.Drawing.Size(484, 261);
            this.Controls.Add(this.listViewReferences);
            this.Controls.Add(this.panelButtons);
            this.Name = "FormCategoryShowDataForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Dimension References";
            this.panelButtons.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ListView listViewReferences;
        private System.Windows.Forms.ColumnHeader columnHeaderElement;
        private System.Windows.Forms.ColumnHeader columnHeaderFace;
        private System.Windows.Forms.ColumnHeader columnHeaderPoint;
        private System.Windows.Forms.Panel panelButtons;
        private System.Windows.Forms.Button buttonClose;
    }
}
