/*
 * Dialog that lists the current user's personal certificates and lets the user pick one that has a
 * private key and whose subject contains the identifier from the main form's license. Load fills
 * the list and marks usable rows checked, and selection enables OK only on a checked row. OK or a
 * double-click fetches the certificate again by thumbprint, checks it again, and exposes it
 * through Certificate with DialogResult.OK.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Windows.Forms;
using System.Xml;
namespace Exchanger;

class X509StoreForm : Form
{
    private const string CN_PREFIX = "CN=";

    private IContainer components;
    private Button okButton;
    private Button cancelButton;
    private ListView storeListView;
    private ColumnHeader subjectNameColumnHeader;
    private ColumnHeader issuerColumnHeader;
    private ColumnHeader thumbprintColumnHeader;
    private ImageList storeImageList;

    public X509Certificate2 Certificate { get; private set; }

    public X509StoreForm()
    {
        InitializeComponent();
    }

    private void X509StoreForm_Load(object sender, EventArgs e)
    {
        X509Store store = new X509Store(StoreName.My, StoreLocation.CurrentUser);

        try
        {
            store.Open(OpenFlags.MaxAllowed);

            foreach (X509Certificate2 certificate in store.Certificates)
            {
                string subjectName = getName(certificate.SubjectName.Name);
                string issuerName = getName(certificate.IssuerName.Name);

                // Certificates with no CN in the subject or the issuer are left out of the list.
                if (string.IsNullOrEmpty(subjectName) || string.IsNullOrEmpty(issuerName))
                    continue;

                ListViewItem item = new ListViewItem(new string[] { subjectName, issuerName, certificate.Thumbprint });

                // Image keys are set in InitializeComponent: usable rows get pfx.PNG (1), and
                // other rows get dpfx.PNG (3) with a private key or dcer.PNG (2) without one.
                if (isValid(certificate))
                {
                    item.Checked = true;
                    item.ImageIndex = 1;
                }
                else
                {
                    item.Checked = false;
                    item.ImageIndex = certificate.HasPrivateKey ? 3 : 2;
                }

                storeListView.Items.Add(item);
            }
        }
        finally
        {
            store.Close();
        }
    }

    private void okButton_Click(object sender, EventArgs e)
    {
        if (storeListView.SelectedItems.Count == 0)
            return;

        // Column 2 holds the thumbprint, which is used to fetch the certificate from the store
        // again.
        string thumbprint = storeListView.SelectedItems[0].SubItems[2].Text;
        X509Store store = new X509Store(StoreName.My, StoreLocation.CurrentUser);
        X509Certificate2 certificate;

        try
        {
            store.Open(OpenFlags.MaxAllowed);
            certificate = store.Certificates.Find(X509FindType.FindByThumbprint, thumbprint, false)[0];
        }
        finally
        {
            store.Close();
        }

        // Checked again because a double-click reaches this handler even when the OK button is
        // disabled.
        if (!isValid(certificate))
            return;

        Certificate = certificate;
        DialogResult = DialogResult.OK;
    }

    private void storeListView_SelectedIndexChanged(object sender, EventArgs e)
    {
        if ((storeListView.SelectedItems.Count == 0) || !storeListView.SelectedItems[0].Checked)
        {
            okButton.Enabled = false;
            return;
        }

        okButton.Enabled = true;
    }

    private void storeListView_MouseDoubleClick(object sender, MouseEventArgs e)
    {
        okButton_Click(this, null);
    }

    private bool isValid(X509Certificate2 certificate)
    {
        // The dialog's owner's owner must be a MainForm; any other owner chain makes this cast
        // throw.
        MainForm mainForm = (MainForm)Owner.Owner;
        XmlDocument document = new XmlDocument();
        // A null XmlResolver stops the license XML from fetching external resources.
        document.XmlResolver = null;
        document.LoadXml(mainForm.MLicense.LicenseKey);

        XmlNode wmIdNode = document.DocumentElement.SelectSingleNode("wmIdNode");
        // The wmIdNode element holds Base64 of UTF-8 text, and the decoded identifier is matched
        // as a substring of the full subject name.
        string wmId = Encoding.UTF8.GetString(Convert.FromBase64String(wmIdNode.InnerText));

        if (-1 == certificate.SubjectName.Name.IndexOf(wmId))
            return false;

        return certificate.HasPrivateKey;
    }

    private static string getName(string value)
    {
        // Takes the text after the first CN= up to the next comma or the end, so "CN=Test,
        // O=Example" gives Test.
        int start = value.IndexOf(CN_PREFIX);

        if (-1 == start)
            return null;

        start += CN_PREFIX.Length;

        int end = value.IndexOf(",", start);

        if (-1 == end)
            end = value.Length;

        return value.Substring(start, end - start);
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
            components.Dispose();

        base.Dispose(disposing);
    }

    /// <summary>
    /// AcceptButton lets Enter run okButton_Click, while cancelButton closes the dialog with
    /// DialogResult.Cancel through its DialogResult property alone.
    /// </summary>
    private void InitializeComponent()
    {
        components = new Container();
        ComponentResourceManager resources = new ComponentResourceManager(typeof(X509StoreForm));
        okButton = new Button();
        cancelButton = new Button();
        storeListView = new ListView();
        subjectNameColumnHeader = new ColumnHeader();
        issuerColumnHeader = new ColumnHeader();
        thumbprintColumnHeader = new ColumnHeader();
        storeImageList = new ImageList(components);
        SuspendLayout();
        //
        // okButton
        //
        resources.ApplyResources(okButton, "okButton");
        okButton.Name = "okButton";
        okButton.UseVisualStyleBackColor = true;
        okButton.Click += new EventHandler(okButton_Click);
        //
        // cancelButton
        //
        cancelButton.DialogResult = DialogResult.Cancel;
        resources.ApplyResources(cancelButton, "cancelButton");
        cancelButton.Name = "cancelButton";
        cancelButton.UseVisualStyleBackColor = true;
        //
        // storeListView
        //
        storeListView.Columns.AddRange(new ColumnHeader[] {
            subjectNameColumnHeader,
            issuerColumnHeader,
            thumbprintColumnHeader});
        storeListView.FullRowSelect = true;
        resources.ApplyResources(storeListView, "storeListView");
        storeListView.MultiSelect = false;
        storeListView.Name = "storeListView";
        storeListView.SmallImageList = storeImageList;
        storeListView.UseCompatibleStateImageBehavior = false;
        storeListView.View = View.Details;
        storeListView.MouseDoubleClick += new MouseEventHandler(storeListView_MouseDoubleClick);
        storeListView.SelectedIndexChanged += new EventHandler(storeListView_SelectedIndexChanged);
        //
        // subjectNameColumnHeader
        //
        resources.ApplyResources(subjectNameColumnHeader, "subjectNameColumnHeader");
        //
        // issuerColumnHeader
        //
        resources.ApplyResources(issuerColumnHeader, "issuerColumnHeader");
        //
        // thumbprintColumnHeader
        //
        resources.ApplyResources(thumbprintColumnHeader, "thumbprintColumnHeader");
        //
        // storeImageList
        //
        storeImageList.ImageStream = (ImageListStreamer)resources.GetObject("storeImageList.ImageStream");
        storeImageList.TransparentColor = Color.Transparent;
        storeImageList.Images.SetKeyName(0, "cer.PNG");
        storeImageList.Images.SetKeyName(1, "pfx.PNG");
        storeImageList.Images.SetKeyName(2, "dcer.PNG");
        storeImageList.Images.SetKeyName(3, "dpfx.PNG");
        //
        // X509StoreForm
        //
        AcceptButton = okButton;
        resources.ApplyResources(this, "$this");
        AutoScaleMode = AutoScaleMode.Font;
        CancelButton = cancelButton;
        Controls.Add(storeListView);
        Controls.Add(cancelButton);
        Controls.Add(okButton);
        FormBorderStyle = FormBorderStyle.FixedToolWindow;
        MaximizeBox = false;
        MinimizeBox = false;
        Name = "X509StoreForm";
        ShowIcon = false;
        ShowInTaskbar = false;
        Load += new EventHandler(X509StoreForm_Load);
        ResumeLayout(false);
    }
}
