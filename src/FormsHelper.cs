using System;
using System.Windows.Forms;

internal static class FormsHelper {
	public static Button Button(string text, EventHandler click) {
		Button button = new Button { Text = text, AutoSize = true };
		if(click != null) {
			button.Click += click;
		}
		return button;
	}

	// Mono 6 on Linux no longer hands a file or link to the desktop's opener by itself.
	public static void Open(string target) {
		if(Environment.OSVersion.Platform == PlatformID.Unix) {
			System.Diagnostics.Process.Start("xdg-open", "\"" + target + "\"");
		}
		else {
			System.Diagnostics.Process.Start(target);
		}
	}

	public static FlowLayoutPanel ButtonRow(params Control[] controls) {
		FlowLayoutPanel row = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, AutoSize = true };
		row.Controls.AddRange(controls);
		return row;
	}

	public static void InitializeDialog(Form form, string title, int width, int height, Button ok, Button cancel) {
		form.Text = title;
		form.ClientSize = new System.Drawing.Size(width, height);
		form.StartPosition = FormStartPosition.CenterParent;
		form.MinimizeBox = form.MaximizeBox = form.ShowInTaskbar = false;
		form.AcceptButton = ok;
		form.CancelButton = cancel;
		cancel.DialogResult = DialogResult.Cancel;
	}

	public static void CloseUnlessRefused(Form form, string refusal) {
		if(refusal == null) {
			form.DialogResult = DialogResult.OK;
		}
		else {
			Tell(form, refusal);
		}
	}

	public static void Tell(IWin32Window owner, string text) {
		MessageBox.Show(owner, text, ProductConstants.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
	}

	public static void CheckAll(ListView list, bool isChecked) {
		foreach(ListViewItem item in list.Items) {
			item.Checked = isChecked;
		}
	}

	public static GroupBox Group(string text, params Control[] controls) {
		FlowLayoutPanel flow = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, WrapContents = false, AutoSize = true };
		flow.Controls.AddRange(controls);
		GroupBox group = new GroupBox { Text = text, Dock = DockStyle.Top, Height = flow.PreferredSize.Height + 24 };
		group.Controls.Add(flow);
		return group;
	}

	public static TreeNode ProfileNode(TreeNode node) => node == null || node.Tag is Profile ? node : ProfileNode(node.Parent);

	public static TreeNode NewNode(string text, KeyAbstraction keyAbstraction) => new TreeNode(text) { Tag = keyAbstraction, ImageKey = keyAbstraction.IconName, SelectedImageKey = keyAbstraction.IconName };

	public static ImageList NodeIcons() {
		ImageList icons = new ImageList();
		foreach(string name in typeof(FormsHelper).Assembly.GetManifestResourceNames()) {
			if(name.EndsWith(".gif")) {
				icons.Images.Add(name, System.Drawing.Image.FromStream(typeof(FormsHelper).Assembly.GetManifestResourceStream(name)));
			}
		}
		return icons;
	}
}
