/*
 * Builds the program's shared native models, then the window: a menu whose items open the model
 * and signal dialogs, and a tab control that holds the Signal, Vocal tract and Spectrum pages. The
 * models live in static fields of the view classes, so every page and dialog works on the same
 * memory. paintAll is the single refresh path. After a file is opened or a track is filtered, the
 * window updates the Signal page's label and then repaints pages and dialogs alike.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using VocalTractLab;

/// <summary>
/// The main window: it creates the models, shows the pages Signal, Vocal tract and Spectrum, and
/// its menu opens every dialog.
/// </summary>
public class MainWin : Form
{
    /// <summary> Numbers are written and read in the invariant culture. </summary>
    public static NumberFormatInfo numberFormat = CultureInfo.InvariantCulture.NumberFormat;

    private static MainWin instance = null;

    private MenuStrip menu;
    private TabControl tabPages;
    private OpenFileDialog openAudioDialog;

    public MainWin()
    {
        // The models are created before the window's controls. A speaker file that fails to load
        // only causes a warning, and the window still opens.
        if (!createModels())
            MessageBox.Show("The speaker file JD1.xml could not be loaded!", "Error!");
        InitializeComponent();
        // Set before the setControls calls; from here on paintAll also refreshes the main window's
        // pages.
        instance = this;
        VocalTractMainFrame.getInstance().setControls();
        SignalView.signalMainFrame.setControls();
    }

    /// <summary>
    /// Creates the models that the views share, once: the tract with its phone list and acoustic
    /// options, the gestural model, the anatomy of an adult man, the glottis and the LF pulse.
    /// The default speaker JD1.xml is loaded into the tract and its phone list. Returns false when
    /// the speaker file could not be read.
    /// </summary>
    internal static unsafe bool createModels()
    {
        // A second call returns at once, so the models are created only once per process and later
        // callers share them. Such a call reports true even if the speaker file failed the first
        // time.
        if (VocalTractView.vocalTract != null) return true;

        // One native block holds the tract and, at PARAM_OFFSET, its parameter array. The
        // phonation pointer is aimed into that same block, and the same tract pointer is handed to
        // all three views.
        VocalTract* tract = (VocalTract*)NativeCode.Allocate(VocalTract.SIZE);
        tract->phonation.param = (TractParam*)((byte*)tract + VocalTract.PARAM_OFFSET);
        VocalTractView.vocalTract = tract;
        GesModView.vocalTract = tract;
        AdaptationView.vocalTract = tract;
        VocalTractView.phoneList = (PhoneList*)NativeCode.Allocate(PhoneList.SIZE);
        VocalTractView.tlModel = (TlModel*)NativeCode.Allocate((uint)sizeof(TlModel));

        GesModView.gesMod = (GesMod*)NativeCode.Allocate(GesMod.SIZE);
        // Sets six doubles from offset 528 of the gestural model to 1.0; the articulator speed
        // dialog shows and writes these values.
        for (int i = 0; i < 6; i++)
            *(double*)((byte*)GesModView.gesMod + 528 + i * 8) = 1.0;

        AdaptationView.anatomyParams = (AnatomyParams*)NativeCode.Allocate(AnatomyParams.SIZE);
        // The anatomy starts from the template for the age and sex held in AdaptationView.
        NativeCode.AnatomyParamsTemplate(AdaptationView.anatomyParams, AdaptationView.age_month, AdaptationView.isMale);

        TDS_View.tdsModel = (TdsModel*)NativeCode.Allocate((uint)sizeof(TdsModel));
        TDS_View.tdsModel->theGlottis.init();
        TDS_View.pulseParams = (LFPulseParams*)NativeCode.Allocate((uint)sizeof(LFPulseParams));
        TDS_View.pulseParams->OQ = 0.6;
        TDS_View.pulseParams->SQ = 3.0;
        TDS_View.pulseParams->TL = 0.05;
        TDS_View.pulseParams->F0 = 120.0;

        // The phone list must exist before this call, since the file fills both the tract and the
        // phones. AnatomyParamsSynthesis runs afterwards whether or not the load succeeded.
        bool loaded = VocalTractView.loadSpeakerData("JD1.xml", tract, VocalTractView.phoneList, true, true);
        NativeCode.AnatomyParamsSynthesis(AdaptationView.anatomyParams, tract);
        return loaded;
    }

    /// <summary> Repaints the pages of the main window and the pictures of the open dialogs. </summary>
    public static void paintAll()
    {
        // With no main window yet, only the dialogs' pictures are repainted.
        if (instance != null)
        {
            SignalView.signalMainFrame.Invalidate(true);
            VocalTractMainFrame.getInstance().setControls();
            VocalTractView.vocalTractVis.display(true);
            SpectrumFrame.paintSpectrum();
        }
        VocalTractDialog.paintAll();
        GlottisDialog.paintGlottis();
    }

    private void InitializeComponent()
    {
        menu = new MenuStrip();

        ToolStripMenuItem file = new ToolStripMenuItem("File");
        file.DropDownItems.Add("Open audio...", null, menuOpenAudio_Click);
        file.DropDownItems.Add(new ToolStripSeparator());
        file.DropDownItems.Add("Exit", null, delegate { Close(); });

        ToolStripMenuItem signal = new ToolStripMenuItem("Signal");
        signal.DropDownItems.Add("Spectrum analysis...", null, delegate { RealSpectrumDialog.display(this, SignalView.transformParams); });
        signal.DropDownItems.Add("Filter...", null, menuFilter_Click);

        ToolStripMenuItem models = new ToolStripMenuItem("Models");
        models.DropDownItems.Add("Vocal tract and glottis...", null, delegate { VocalTractDialog.display(this); });
        models.DropDownItems.Add("Glottis model...", null, delegate { GlottisDialog.display(this); });
        models.DropDownItems.Add("Excitation...", null, delegate { PulseDialog.display(this); });
        models.DropDownItems.Add("Anatomy...", null, delegate { AnatomyDialog.display(this); });
        models.DropDownItems.Add("Articulatory parameters...", null, delegate { ArtiParamDialog.display(this); });
        models.DropDownItems.Add("Articulator speeds...", null, delegate { new ArtiSpeedDialog().Show(this); });
        models.DropDownItems.Add("Phonetic parameters...", null, delegate { PhoConfigDialog.display(this); });
        models.DropDownItems.Add("Phone list...", null, delegate { PhoneDialog.display(this); });
        models.DropDownItems.Add("Acoustic options...", null, delegate { AcousticDialogFds.display(this); });

        menu.Items.Add(file);
        menu.Items.Add(signal);
        menu.Items.Add(models);

        tabPages = new TabControl();
        tabPages.Dock = DockStyle.Fill;
        addPage("Signal", SignalView.signalMainFrame);
        addPage("Vocal tract", VocalTractMainFrame.getInstance());
        addPage("Spectrum", SpectrumFrame.getInstance());

        openAudioDialog = new OpenFileDialog();
        openAudioDialog.Filter = "Wave files (*.wav)|*.wav";
        openAudioDialog.Title = "Open audio";

        Controls.Add(tabPages);
        Controls.Add(menu);
        MainMenuStrip = menu;
        ClientSize = new Size(900, 640);
        Text = "Speech synthesis";
    }

    private void addPage(string title, Control content)
    {
        TabPage page = new TabPage(title);
        content.Dock = DockStyle.Fill;
        page.Controls.Add(content);
        tabPages.TabPages.Add(page);
    }

    private void menuOpenAudio_Click(object sender, EventArgs e)
    {
        if (openAudioDialog.ShowDialog(this) == DialogResult.OK)
        {
            // A failed read only shows a warning; the label and the pages are refreshed either
            // way.
            if (!SignalView.loadWaveFile(openAudioDialog.FileName))
                MessageBox.Show("The file " + openAudioDialog.FileName + " could not be read!", "Error!");
            SignalView.signalMainFrame.setControls();
            paintAll();
        }
    }

    /// <summary> Filters the selected track into the extra track. </summary>
    private void menuFilter_Click(object sender, EventArgs e)
    {
        // The using block disposes the dialog after its values have been read.
        using (FilterDialog dialog = new FilterDialog())
        {
            if (dialog.ShowDialog(this) == DialogResult.OK)
            {
                // The track chosen for the transform is filtered with the dialog's pole count,
                // cutoff and lowpass choice. The label is updated before everything is repainted.
                SignalView.filterTrack(SignalView.transformParams.track, dialog.numPoles, dialog.cutoffFreq, dialog.isLowpass);
                SignalView.signalMainFrame.setControls();
                paintAll();
            }
        }
    }
}
