namespace AllaNix.Panels
{
    partial class ScriptPanel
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ScriptPanel));
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.NewButton = new System.Windows.Forms.ToolStripButton();
            this.OpenButton = new System.Windows.Forms.ToolStripButton();
            this.SaveButton = new System.Windows.Forms.ToolStripButton();
            this.PlayButton = new System.Windows.Forms.ToolStripButton();
            this.DeleteButton = new System.Windows.Forms.ToolStripButton();
            this.CommandTreeView = new System.Windows.Forms.TreeView();
            this.ScriptListView = new System.Windows.Forms.ListView();
            this.CommandColumn = new System.Windows.Forms.ColumnHeader();
            this.ParameterColumn = new System.Windows.Forms.ColumnHeader();
            this.ValueColumn = new System.Windows.Forms.ColumnHeader();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.NewButton,
            this.OpenButton,
            this.SaveButton,
            this.PlayButton,
            this.DeleteButton});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(540, 25);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // NewButton
            // 
            this.NewButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.NewButton.Image = ((System.Drawing.Image)(resources.GetObject("NewButton.Image")));
            this.NewButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.NewButton.Name = "NewButton";
            this.NewButton.Size = new System.Drawing.Size(23, 22);
            this.NewButton.Text = "toolStripButton1";
            this.NewButton.Click += new System.EventHandler(this.NewButton_Click);
            // 
            // OpenButton
            // 
            this.OpenButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.OpenButton.Image = ((System.Drawing.Image)(resources.GetObject("OpenButton.Image")));
            this.OpenButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.OpenButton.Name = "OpenButton";
            this.OpenButton.Size = new System.Drawing.Size(23, 22);
            this.OpenButton.Text = "toolStripButton2";
            this.OpenButton.Click += new System.EventHandler(this.OpenButton_Click);
            // 
            // SaveButton
            // 
            this.SaveButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.SaveButton.Image = ((System.Drawing.Image)(resources.GetObject("SaveButton.Image")));
            this.SaveButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.SaveButton.Name = "SaveButton";
            this.SaveButton.Size = new System.Drawing.Size(23, 22);
            this.SaveButton.Text = "toolStripButton3";
            this.SaveButton.Click += new System.EventHandler(this.SaveButton_Click);
            // 
            // PlayButton
            // 
            this.PlayButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.PlayButton.Image = ((System.Drawing.Image)(resources.GetObject("PlayButton.Image")));
            this.PlayButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.PlayButton.Name = "PlayButton";
            this.PlayButton.Size = new System.Drawing.Size(23, 22);
            this.PlayButton.Text = "toolStripButton4";
            this.PlayButton.Click += new System.EventHandler(this.PlayButton_Click);
            // 
            // DeleteButton
            // 
            this.DeleteButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.DeleteButton.Image = ((System.Drawing.Image)(resources.GetObject("DeleteButton.Image")));
            this.DeleteButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.DeleteButton.Name = "DeleteButton";
            this.DeleteButton.Size = new System.Drawing.Size(23, 22);
            this.DeleteButton.Text = "toolStripButton5";
            this.DeleteButton.Click += new System.EventHandler(this.DeleteButton_Click);
            // 
            // CommandTreeView
            // 
            this.CommandTreeView.Location = new System.Drawing.Point(3, 28);
            this.CommandTreeView.Name = "CommandTreeView";
            this.CommandTreeView.Size = new System.Drawing.Size(182, 399);
            this.CommandTreeView.TabIndex = 1;
            this.CommandTreeView.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.CommandTreeView_ItemDrag);
            this.CommandTreeView.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.CommandTreeView_MouseDoubleClick);
            // 
            // ScriptListView
            // 
            this.ScriptListView.AllowDrop = true;
            this.ScriptListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.CommandColumn,
            this.ParameterColumn,
            this.ValueColumn});
            this.ScriptListView.Location = new System.Drawing.Point(191, 28);
            this.ScriptListView.MultiSelect = false;
            this.ScriptListView.Name = "ScriptListView";
            this.ScriptListView.Size = new System.Drawing.Size(346, 399);
            this.ScriptListView.TabIndex = 2;
            this.ScriptListView.UseCompatibleStateImageBehavior = false;
            this.ScriptListView.View = System.Windows.Forms.View.Details;
            this.ScriptListView.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.ScriptListView_ItemDrag);
            this.ScriptListView.DragDrop += new System.Windows.Forms.DragEventHandler(this.ScriptListView_DragDrop);
            this.ScriptListView.DragEnter += new System.Windows.Forms.DragEventHandler(this.ScriptListView_DragEnter);
            this.ScriptListView.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.ScriptListView_MouseDoubleClick);
            // 
            // CommandColumn
            // 
            this.CommandColumn.Text = "Command";
            // 
            // ParameterColumn
            // 
            this.ParameterColumn.Text = "Parameter";
            // 
            // ValueColumn
            // 
            this.ValueColumn.Text = "Value";
            // 
            // ScriptPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.CommandTreeView);
            this.Controls.Add(this.ScriptListView);
            this.Controls.Add(this.toolStrip1);
            this.Name = "ScriptPanel";
            this.Size = new System.Drawing.Size(540, 430);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton NewButton;
        private System.Windows.Forms.ToolStripButton OpenButton;
        private System.Windows.Forms.ToolStripButton SaveButton;
        private System.Windows.Forms.ToolStripButton PlayButton;
        private System.Windows.Forms.ToolStripButton DeleteButton;
        private System.Windows.Forms.TreeView CommandTreeView;
        private System.Windows.Forms.ListView ScriptListView;
        private System.Windows.Forms.ColumnHeader CommandColumn;
        private System.Windows.Forms.ColumnHeader ParameterColumn;
        private System.Windows.Forms.ColumnHeader ValueColumn;
    }
}
