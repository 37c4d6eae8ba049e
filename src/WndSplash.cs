/*
 * Splash form that, after designer setup, labels itself with Root.xrsmver as major.minor.build,
 * for example "xrServer 1.2.3".
 */
using System.Windows.Forms;
using System.Runtime.CompilerServices;

namespace xrServerManager
{
	public partial class WndSplash : Form
	{
        [MethodImpl(MethodImplOptions.NoInlining)]
        public WndSplash()
        {
            InitializeComponent();
            VersionLabel.Text = "xrServer " + Root.xrsmver.Major + "." + Root.xrsmver.Minor + "." + Root.xrsmver.Build;
        }
	}
}
