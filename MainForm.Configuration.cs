/*
 * Pushes the saved settings held in the static BackInfoSect store out to the form's controls and
 * to the static setup of the GPS, antenna, job map, application map, guide curve, machine, flag
 * and grid modules. All of it happens in one method that runs top to bottom with no return value.
 * A few values are clamped or rewritten on the way: zoom, antenna offset and guide type. Others
 * are derived, such as map scale, grid size and timer tick counts. Some steps depend on earlier
 * ones: the zoom clamp comes before the scale that uses it, the canvas before the application map
 * receives it, and the job map colour before the perimeter area reuses it.
 */
using System;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using _Malla;
using _VirtualAntenna;
using _Gps;
using _OpenGL;
using _ShpApp;
using _Banderas;
using _Curvas;
using _MachinesFP;
using _PanelDriftObjects;

public sealed partial class MainForm : System.Windows.Forms.Form {

    /// <summary>
    /// Copies every stored setting into the running modules and controls, so it can be run again
    /// after the settings change and the screen picks up the new values.
    /// </summary>
    private void ApplyConfiguration() {
        this.UpdateSectionWidths();
        // The drift objects panel gets its four icon enable flags and its increment value straight
        // from the stored drift object settings.
        this.driftObjectsView.UpdateIconos(_BackInfoSect.BackInfoSect.DriftObjects.MapAppEnable, _BackInfoSect.BackInfoSect.DriftObjects.BordeEnable, _BackInfoSect.BackInfoSect.DriftObjects.MapJobEnable, _BackInfoSect.BackInfoSect.DriftObjects.PatronEnable);
        this.driftObjectsView.UpdateValue(_BackInfoSect.BackInfoSect.DriftObjects.ValueInc);
        // The three warning texts are fetched by index from the language string table, so they
        // follow the selected language each time this runs.
        WarningMessages.ToleranceText = _GetStringIdiomaLight.GetStringIdiomaLight.GetString(400);
        WarningMessages.LevelLowText = _GetStringIdiomaLight.GetStringIdiomaLight.GetString(401);
        WarningMessages.ModuleFailText = _GetStringIdiomaLight.GetStringIdiomaLight.GetString(420);
        // Zoom is held between 46 and 80. Anything below 46 is raised to 46.8, while a value such
        // as 46.5 stays as it is. The clamped value is written back to the store, so the scales
        // below and any later save see it.
        if (_BackInfoSect.BackInfoSect.Zoom < 46) {
            _BackInfoSect.BackInfoSect.Zoom = 46.8;
        }
        if (_BackInfoSect.BackInfoSect.Zoom > 80) {
            _BackInfoSect.BackInfoSect.Zoom = 80;
        }
        // Map scale grows with work width and zoom. For example, a width of 20 and zoom 50 give 20
        // / 20 * 50 = 50, and a width of 10 with the same zoom gives 25.
        this.mapZoomScale = (float)(_BackInfoSect.BackInfoSect.AnchoLabor / 20.0 * _BackInfoSect.BackInfoSect.Zoom);
        float val3 = (float)System.Math.Abs(_BackInfoSect.BackInfoSect.OffsetAntenaY);
        if (val3 < 2.5f) {
            val3 = 2.5f;
        }
        // When the offset's magnitude is above 10, the stored offset is replaced by 10. In that
        // case OffsetVertical below receives exactly 10.
        if (val3 > 10.0f) {
            val3 = 10.0f;
            _BackInfoSect.BackInfoSect.OffsetAntenaY = 10.0f;
        }
        // The reverse detection settings come from the MarchaR group. The averaging counts are
        // shared with the job map further down, where the same SpAn and trajectory counts are
        // assigned again.
        _VirtualAntenna.VirtualAntenna.Setup.EnableReverseDetection = _BackInfoSect.BackInfoSect.MarchaR.EnableInvertHeading;
        _VirtualAntenna.VirtualAntenna.Setup.OffsetVertical = (float)_BackInfoSect.BackInfoSect.OffsetAntenaY;
        _VirtualAntenna.VirtualAntenna.Setup.SpeedAngularAverageCount = _BackInfoSect.BackInfoSect.CuMaSpAnAverageCount;
        _VirtualAntenna.VirtualAntenna.Setup.FactorAjustmentSpeedAngular = _BackInfoSect.BackInfoSect.CuMaFactorAjustmentSpeedAngular;
        _VirtualAntenna.VirtualAntenna.Setup.ResuAzimutRadAverageCount = _BackInfoSect.BackInfoSect.CuMaTrayectoryAverageCount;
        _VirtualAntenna.VirtualAntenna.Setup.MaxDistanceAllowedInReverse = _BackInfoSect.BackInfoSect.MarchaR.DistanceMaxInvertToMarchaF;
        _VirtualAntenna.VirtualAntenna.Setup.DistanceToGetDirection = _BackInfoSect.BackInfoSect.MarchaR.DistanceToGetDirection;
        _VirtualAntenna.VirtualAntenna.Setup.FilterLockAlgorithm = _BackInfoSect.BackInfoSect.MarchaR.FilterLockAlgorithm;
        // Both run flags are cleared on every pass, so nothing carries over from before the
        // settings were applied.
        RunFlags.FirstFlag = false;
        RunFlags.SecondFlag = false;
        // The OpenGL view's background colour is chosen by the stored lighting mode. Day uses the
        // day colour and every other mode uses the night colour.
        if (_BackInfoSect.BackInfoSect.ModeLightingMap == _BackInfoSect.ModeLighting.Day) {
            _OpenGL.OpenGl.OpenGlAux(this, System.Drawing.Color.FromArgb(_BackInfoSect.BackInfoSect.ConvertStringColorToInt(_BackInfoSect.BackInfoSect.ColorBackgroundDay)));
        } else {
            _OpenGL.OpenGl.OpenGlAux(this, System.Drawing.Color.FromArgb(_BackInfoSect.BackInfoSect.ConvertStringColorToInt(_BackInfoSect.BackInfoSect.ColorBackgroundNight)));
        }
        // The drawing area and machine offset are fixed values, not settings, so they stay the
        // same whatever is stored.
        _OpenGL.OpenGl.EstablecerTamañoPantalla(0, 39, 800, 340);
        _OpenGL.OpenGl.OffsetMachineY = -7;
        // Port name and baud rate are only assigned here and the port is not opened. Any opening
        // depends on the port's state elsewhere.
        this.antennaPort.PortName = _BackInfoSect.BackInfoSect.PortAntenaNumber;
        this.antennaPort.BaudRate = _BackInfoSect.BackInfoSect.PortAntenaSpeed;
        this.confirmButton.Visible = _BackInfoSect.BackInfoSect.EnableKeyOtherConf;
        this.secondaryConfigButton.Visible = _BackInfoSect.BackInfoSect.EnableKeyOtherConf;
        this.manufacturerInfoPanel.Location = new System.Drawing.Point(3, 123);
        this.manufacturerInfoPanel.Visible = _BackInfoSect.BackInfoSect.EnableInfoFabricante;
        this.manufacturerInfoPanel.BringToFront();
        this.cutPanelTwo.Visible = _BackInfoSect.BackInfoSect.EnablePanelCorteVirtualInfoTest;
        // With the manual speed function turned off, manual speed mode is forced off and its two
        // keys are hidden. When the function is on, the mode and the keys are left as they were.
        if (!_BackInfoSect.BackInfoSect.SpeedManualEnableFuntion) {
            _BackInfoSect.BackInfoSect.SpeedManualMode = false;
            this.simpleKeySixteen.Visible = false;
            this.simpleKeySeventeen.Visible = false;
            this.frontKeyPad.SelectImage = false;
        }
        _MapCsv.MapCsv.PathWorks = _BackInfoSect.BackInfoSect.PathWorksJob;
        _Gps.Gps.ReadGradesEnableWithSpeed = _BackInfoSect.BackInfoSect.ReadGradesEnableWithSpeed;
        _Gps.Gps.ReadGradesConditionSpeed = _BackInfoSect.BackInfoSect.ReadGradesConditionSpeed;
        _Gps.Gps.AnchoLabor = (float)_BackInfoSect.BackInfoSect.AnchoLabor;
        _Gps.Gps.SpeedAverageCount = _BackInfoSect.BackInfoSect.SpeedAverageCount;
        _Gps.Gps.DegreesAlfa = (float)_BackInfoSect.BackInfoSect.GradesAverageCount;
        _Gps.Gps.Apertura = _BackInfoSect.BackInfoSect.iApertura;
        _Gps.Gps.PathWorks = _BackInfoSect.BackInfoSect.PathRunApplication;
        _Gps.Gps.FiltroSpeedCeroEnable = _BackInfoSect.BackInfoSect.FilterSpeedZeroEnable;
        _Gps.Gps.SpeedUmbralMin = (float)_BackInfoSect.BackInfoSect.SpeedUmbralMin;
        // Sets the flag that forces the Fvc initialisation in the GPS module each time settings
        // are applied.
        _Gps.Gps.ToForceInitFvc = true;
        // An antenna type above 4 selects the simulator, and the number above 4 picks the replay
        // file. For example, type 6 loads "gps2". Types 4 and below take the else branch and turn
        // the simulator off.
        int val = _BackInfoSect.BackInfoSect.TypeAntena;
        bool val2;
        if (val > 4) {
            val2 = false;
            // The second argument to LoadFileForSimulator is true only when frameCount differs
            // from the stored antenna type.
            if (this.frameCount != val) {
                val2 = true;
            }
            _Gps.Gps.SimulatorAutoRef = _BackInfoSect.BackInfoSect.SimulatorAutoRef;
            this.simulatorContinueBox.Checked = _BackInfoSect.BackInfoSect.SimulatorContinue;
            this.simulatorAutoRefBox.Checked = _BackInfoSect.BackInfoSect.SimulatorAutoRef;
            val -= 4;
            // If the file loads, the simulator label is shown, the form is paused and the replay
            // moves to its reference. If it fails, a message is shown and the simulator is turned
            // off with the label hidden and the form not paused.
            if (_Gps.Gps.LoadFileForSimulator("gps" + val.ToString(), val2)) {
                this.leftLabelTwo.Visible = true;
                this.isPaused = true;
                this.ReplaySimulatorToRef();
            } else {
                this.messageBox.MostrarOK(_BackInfoSect.BackInfoSect.Idioma, 15, 169);
                this.leftLabelTwo.Visible = false;
                this.isPaused = false;
                _Gps.Gps.SimulatorEnable = false;
            }
        } else {
            this.leftLabelTwo.Visible = false;
            this.isPaused = false;
            _Gps.Gps.SimulatorEnable = false;
            // When a real antenna is chosen, any open simulator reader is disposed of. The null
            // check covers the case where no simulator file was ever loaded.
            if (_Gps.Gps.StreamReaderSimulator != null) {
                _Gps.Gps.StreamReaderSimulator.Dispose();
            }
        }
        _Gps.Gps.DistanceOutReference = (float)_BackInfoSect.BackInfoSect.DistanceOutReference;
        // Antenna point offsets are reset to zero, while the correction and edge delta values come
        // from infoFile's Varios section rather than from the settings store.
        _Gps.Gps.PointOffsetAntenaX = 0;
        _Gps.Gps.PointOffsetAntenaY = 0;
        _Gps.Gps.CorrectionAcum = this.infoFile.MainInfoRenlarel.Varios.CorrectionAcum;
        _Gps.Gps.PointSpeedEdgeDelta = this.infoFile.MainInfoRenlarel.Varios.PointSpeedEdgeDelta;
        // The GPS DegreesAlfa keeps this value, because it is assigned after the stored average
        // count.
        _Gps.Gps.DegreesAlfa = 0.6f;
        // A stored guide type of Error is replaced by Line in the store before CurvaClass.ModoGuia
        // is set from it, so the guide module never receives Error.
        if (_BackInfoSect.BackInfoSect.TypeOfGuie == TypesPoint.TypeCuves.Error) {
            _BackInfoSect.BackInfoSect.TypeOfGuie = TypesPoint.TypeCuves.CreateAB;
        }
        _MapJob.MapJob.PathWorks = _BackInfoSect.BackInfoSect.PathWorksJob;
        _MapJob.MapJob.WidthWork = (float)_BackInfoSect.BackInfoSect.AnchoLabor;
        // The job map uses the scale computed above, so it follows the clamped zoom.
        _MapJob.MapJob.ZoomGeneral = this.mapZoomScale;
        _MapJob.MapJob.ToReferenceToGps = _BackInfoSect.BackInfoSect.ShpJobToReferenceToGps;
        _MapJob.MapJob.DesDistanceRectToPoint = _BackInfoSect.BackInfoSect.DesDistanceRectToPoint;
        _MapJob.MapJob.DistanceMinimumTwoPoint = _BackInfoSect.BackInfoSect.DistanceMinimumTwoPoint;
        _MapJob.MapJob.DistanceMaximumTwoPoint = _BackInfoSect.BackInfoSect.DistanceMaximumTwoPoint;
        _MapJob.MapJob.ColorNoOverlap = System.Drawing.Color.FromArgb(_BackInfoSect.BackInfoSect.ConvertStringColorToInt(_BackInfoSect.BackInfoSect.ColorNoZolapado));
        _MapJob.MapJob.ColorPolygonInProcess = System.Drawing.Color.FromArgb(_BackInfoSect.BackInfoSect.ConvertStringColorToInt(_BackInfoSect.BackInfoSect.ColorPalygonInProcess));
        _MapJob.MapJob.FactorAjusteDiscriminacion = (float)_BackInfoSect.BackInfoSect.FactorAjusteDiscriminacion;
        // The whole screen is enabled only when discrimination is turned off, since the flag is
        // the inverse of the stored setting.
        _MapJob.MapJob.EnableAllScreen = (_BackInfoSect.BackInfoSect.MapJobEnableDiscriminate == false);
        _MapJob.MapJob.Alfa = _BackInfoSect.BackInfoSect.MapShpAlfa;
        _MapJob.MapJob.TypeOfZolapamiento = _BackInfoSect.BackInfoSect.TypeOfZolapamiento;
        _MapJob.MapJob.DesAngular = (float)_BackInfoSect.BackInfoSect.DesAngular;
        _MapJob.MapJob.Setup.AnticipoOnTimerMs = _BackInfoSect.BackInfoSect.SectAnticipoOnTimerMs;
        _MapJob.MapJob.Setup.AnticipoOffTimerMs = _BackInfoSect.BackInfoSect.SectAnticipoOffTimerMs;
        _MapJob.MapJob.MapJobEnableMarkAnticipo = _BackInfoSect.BackInfoSect.MapJobEnableMarkAnticipo;
        _MapJob.MapJob.Setup.EnableAngularComponent = _BackInfoSect.BackInfoSect.CorVirProEnableAngularComponent;
        _MapJob.MapJob.SpAnAverageCount = _BackInfoSect.BackInfoSect.CuMaSpAnAverageCount;
        _MapJob.MapJob.TrajectoryAverageCount = _BackInfoSect.BackInfoSect.CuMaTrayectoryAverageCount;
        _MapJob.MapJob.FactorAjustmentSpeedAngular = _BackInfoSect.BackInfoSect.MapJobFactorAjustmentSpeedAngular;
        _MapJob.MapJob.FactorOverlap = _BackInfoSect.BackInfoSect.FactorSolapamiento;
        _MapJob.MapJob.Setup.FactoOverlapNozzle = _BackInfoSect.BackInfoSect.SectionsOverPorcent;
        // The stored nozzle spacing is divided by 100 before the job map gets it. For example, 50
        // becomes 0.5.
        _MapJob.MapJob.Setup.DistanceBetweenNozzle = (_BackInfoSect.BackInfoSect.DistanceBetweenNpzzle / 100.0f);
        // Rebuilds the job map's section lists from the stored count and lengths, so any change in
        // section layout is picked up here.
        _MapJob.MapJob.UpdateSectionsLists(_BackInfoSect.BackInfoSect.SectionsCount, _BackInfoSect.BackInfoSect.SectionsLength);
        // The setpoint panel's position and size are fixed here and do not depend on any setting.
        this.consignaPanel.Location = new System.Drawing.Point(0, 118);
        this.consignaPanel.Size = new System.Drawing.Size(253, 264);
        // A new bitmap the size of the picture box is created on every run. Its Graphics object is
        // cleared to light gray and handed to the application map, which draws onto it through
        // Grf. The canvas has to exist before Grf is assigned.
        if (this.canvas != null) {
            this.canvas.Dispose();
        }
        Image oldMapImage = this.appMapPicture.Image;
        this.appMapPicture.Image = new Bitmap(this.appMapPicture.Width, this.appMapPicture.Height);
        if (oldMapImage != null) {
            oldMapImage.Dispose();
        }
        this.canvas = Graphics.FromImage(this.appMapPicture.Image);
        this.canvas.Clear(System.Drawing.Color.LightGray);
        _ShpApp.ShpApp.Grf = this.canvas;
        _ShpApp.ShpApp.PathWorks = _BackInfoSect.BackInfoSect.PathWorksApp;
        _ShpApp.ShpApp.SizeImage = this.appMapPicture.Size;
        _ShpApp.ShpApp.Alfa = 0.6f;
        _ShpApp.ShpApp.DosisCol = _BackInfoShpApp.BackInfoShpApp.ColumnaDosis;
        _ShpApp.ShpApp.ZoomGrf = _BackInfoSect.BackInfoSect.MapAppZoomGrf;
        // With time extrapolation disabled, the application map is referenced to the centre
        // instead of the GPS. With it enabled, both flags keep whatever values they already had.
        if (AppState.TimeExtrapolationEnabled == false) {
            _ShpApp.ShpApp.ToReferenceToGps = false;
            _ShpApp.ShpApp.ToReferenceToCentro = true;
        }
        _ShpApp.ShpApp.DosisNoColor = _BackInfoShpApp.BackInfoShpApp.DosisNoColor;
        _ShpApp.ShpApp.MaxDistanceToDraw = _BackInfoShpApp.BackInfoShpApp.MaxDistanceToDrawStop;
        // The guide curve module gets its line widths, colours and zoom info for the curve,
        // headland, straight and parallel guides. The stored colour strings are turned into ARGB
        // values by ConvertStringColorToInt.
        _Curvas.CurvaClass.PathWorks = _BackInfoSect.BackInfoSect.PathWorksJob;
        _Curvas.CurvaClass.AnchoLabor = (float)_BackInfoSect.BackInfoSect.AnchoLabor;
        _Curvas.CurvaClass.GuieCurveAnchoLine = (float)_BackInfoSect.BackInfoSect.GuiaCurvaAnchoLinea;
        _Curvas.CurvaClass.GuieCurveColor = System.Drawing.Color.FromArgb(_BackInfoSect.BackInfoSect.ConvertStringColorToInt(_BackInfoSect.BackInfoSect.GuiaCurvaColorLinea));
        _Curvas.CurvaClass.GuieCurveZoomInfo = _BackInfoSect.BackInfoSect.GuiaCurvaZoomInfo;
        _Curvas.CurvaClass.GuieHeadAnchoLine = (float)_BackInfoSect.BackInfoSect.GuiaHeadAnchoLinea;
        _Curvas.CurvaClass.GuieHeadColor = System.Drawing.Color.FromArgb(_BackInfoSect.BackInfoSect.ConvertStringColorToInt(_BackInfoSect.BackInfoSect.GuiaHeadColorLinea));
        _Curvas.CurvaClass.GuieHeadZoomInfo = _BackInfoSect.BackInfoSect.GuiaHeadZoomInfo;
        _Curvas.CurvaClass.GuieLineAnchoLine = (float)_BackInfoSect.BackInfoSect.GuiaLineaAnchoLinea;
        _Curvas.CurvaClass.GuieLineColor = System.Drawing.Color.FromArgb(_BackInfoSect.BackInfoSect.ConvertStringColorToInt(_BackInfoSect.BackInfoSect.GuiaLineaColorLinea));
        _Curvas.CurvaClass.GuieLineZoomInfo = _BackInfoSect.BackInfoSect.GuiaLineaZoomInfo;
        _Curvas.CurvaClass.GuieParallelAnchoLine = (float)_BackInfoSect.BackInfoSect.GuiaParallelAnchoLinea;
        _Curvas.CurvaClass.GuieParallelColor = System.Drawing.Color.FromArgb(_BackInfoSect.BackInfoSect.ConvertStringColorToInt(_BackInfoSect.BackInfoSect.GuiaParallelColorLinea));
        _Curvas.CurvaClass.GuieParallelZoomInfo = _BackInfoSect.BackInfoSect.GuiaParallelZoomInfo;
        // Distance and angle thresholds for curves and headlands come from the store in min and
        // max pairs. This code does not check that each minimum is below its maximum.
        _Curvas.CurvaClass.UmbralCurveDistanceToRect = _BackInfoSect.BackInfoSect.UmbralCurveDistanceToRect;
        _Curvas.CurvaClass.UmbralCurveDistanceToPointMin = _BackInfoSect.BackInfoSect.UmbralCurveDistanceToPointMin;
        _Curvas.CurvaClass.UmbralCurveDistanceToPointMax = _BackInfoSect.BackInfoSect.UmbralCurveDistanceToPointMax;
        _Curvas.CurvaClass.UmbralCurveGradesToRect = _BackInfoSect.BackInfoSect.UmbralCurveGradesToRect;
        _Curvas.CurvaClass.UmbralHeadDistanceToRect = _BackInfoSect.BackInfoSect.UmbralHeadDistanceToRect;
        _Curvas.CurvaClass.UmbralHeadDistanceToPointMin = _BackInfoSect.BackInfoSect.UmbralHeadDistanceToPointMin;
        _Curvas.CurvaClass.UmbralHeadDistanceToPointMax = _BackInfoSect.BackInfoSect.UmbralHeadDistanceToPointMax;
        _Curvas.CurvaClass.UmbralHeadGradesToRect = _BackInfoSect.BackInfoSect.UmbralHeadGradesToRect;
        _Curvas.CurvaClass.GuieCorrectionA = _BackInfoSect.BackInfoSect.GuieCorrectionA;
        _Curvas.CurvaClass.GuieCorrectionB = _BackInfoSect.BackInfoSect.GuieCorrectionB;
        // The guide mode is assigned after the Error value was replaced above, so the guide module
        // gets the corrected type.
        _Curvas.CurvaClass.ModoGuia = _BackInfoSect.BackInfoSect.TypeOfGuie;
        _Curvas.CurvaClass.ExtendGuie = (float)_BackInfoSect.BackInfoSect.ExtendRectaAB;
        _Curvas.CurvaClass.GuieModoA = _BackInfoSect.BackInfoSect.GuieModoA;
        _Curvas.CurvaClass.GuieModoB = _BackInfoSect.BackInfoSect.GuieModoB;
        _Curvas.CurvaClass.GuieModoC = _BackInfoSect.BackInfoSect.GuieModoC;
        _Curvas.CurvaClass.ControlDoubleA = _BackInfoSect.BackInfoSect.GuieControlDoubleA;
        _Curvas.CurvaClass.ControlDoubleB = _BackInfoSect.BackInfoSect.GuieControlDoubleB;
        _Curvas.CurvaClass.ControlDoubleC = _BackInfoSect.BackInfoSect.GuieControlDoubleC;
        // The machine drawing gets the work width, colours and alpha values. Its section lists are
        // rebuilt from the stored lengths after SectionsCount is set, and they match the count and
        // lengths the job map received.
        _MachinesFP.MachineFP.AnchoLabor = (float)_BackInfoSect.BackInfoSect.AnchoLabor;
        _MachinesFP.MachineFP.ColorTractor = System.Drawing.Color.FromArgb(_BackInfoSect.BackInfoSect.ConvertStringColorToInt(_BackInfoSect.BackInfoSect.MachineColorTractor));
        _MachinesFP.MachineFP.ColorTriangle = System.Drawing.Color.FromArgb(_BackInfoSect.BackInfoSect.ConvertStringColorToInt(_BackInfoSect.BackInfoSect.MachineColorTriangle));
        _MachinesFP.MachineFP.ColorBarA = System.Drawing.Color.FromArgb(_BackInfoSect.BackInfoSect.ConvertStringColorToInt(_BackInfoSect.BackInfoSect.MachineColorBar));
        _MachinesFP.MachineFP.ColorBarB = System.Drawing.Color.FromArgb(_BackInfoSect.BackInfoSect.ConvertStringColorToInt(_BackInfoSect.BackInfoSect.MachineColorBarB));
        _MachinesFP.MachineFP.AlfaTractor = _BackInfoSect.BackInfoSect.MachineAlfaTractor;
        _MachinesFP.MachineFP.AlfaTriangle = _BackInfoSect.BackInfoSect.MachineAlfaTriangle;
        _MachinesFP.MachineFP.AlfaBar = _BackInfoSect.BackInfoSect.MachineAlfaBar;
        _MachinesFP.MachineFP.SectionsCount = _BackInfoSect.BackInfoSect.SectionsCount;
        _MachinesFP.MachineFP.SectionsUpdateLists(_BackInfoSect.BackInfoSect.SectionsLength);
        // The light bar gets its fine LED step and working mode from the store.
        this.controlBar.CmPorLedFino = _BackInfoSect.BackInfoSect.iCmPorLedF;
        this.controlBar.ModoTrabajoBarra = _BackInfoSect.BackInfoSect.ModoTrabajoBarra;
        // Apart from the path, the flag drawings use fixed scale, alpha and colour values.
        _Banderas.Bandera.PathWorks = _BackInfoSect.BackInfoSect.PathWorksJob;
        _Banderas.Bandera.FactorScale = 0.1f;
        _Banderas.Bandera.AlfaBanderin = 0.7f;
        _Banderas.Bandera.AlfaBase = 0.7f;
        _Banderas.Bandera.AlfaMastil = 0.7f;
        _Banderas.Bandera.ColorBanderin = System.Drawing.Color.Red;
        _Banderas.Bandera.ColorMastil = System.Drawing.Color.Black;
        _Banderas.Bandera.ColorBase = System.Drawing.Color.Brown;
        this.perimeterArea.AnchoLabor = _BackInfoSect.BackInfoSect.AnchoLabor;
        // The perimeter area uses zoom divided by work width, which differs from the map scale
        // above. For example, zoom 50 and width 20 give 2.5.
        this.perimeterArea.ZoomGeneral = (_BackInfoSect.BackInfoSect.Zoom / _BackInfoSect.BackInfoSect.AnchoLabor);
        // The perimeter line takes the job map's no-overlap colour, so it must be set after
        // ColorNoOverlap is assigned.
        this.perimeterArea.ColorLine = _MapJob.MapJob.ColorNoOverlap;
        this.perimeterArea.BringToFront();
        _Malla.Malla.SizeMalla = 550f;
        // Grid squares scale with work width. A width of 20 gives 15 * 20 / 20 = 15, and a width
        // of 30 gives 22.5.
        _Malla.Malla.SizeSquare = (float)(15.0 * _BackInfoSect.BackInfoSect.AnchoLabor / 20.0);
        _Malla.Malla.ColorLine = System.Drawing.Color.Black;
        _Malla.Malla.AlfaLine = 0.3f;
        _Malla.Malla.FactorCheckDistance = 0.3f;
        // Each tick count is a fixed time span divided by the timer period. With a 100 ms period
        // the counts are 50, 30, 20, 15, 10, 5 and 3, so the timer logic can count ticks instead
        // of measuring time.
        this.refreshTimer.Interval = _BackInfoSect.BackInfoSect.TimerPatron;
        this.gainValue = 5000 / _BackInfoSect.BackInfoSect.TimerPatron;
        this.patternTicks3000 = 3000 / _BackInfoSect.BackInfoSect.TimerPatron;
        this.patternTicks2000 = 2000 / _BackInfoSect.BackInfoSect.TimerPatron;
        this.passCount = 1500 / _BackInfoSect.BackInfoSect.TimerPatron;
        this.patternTicks1000 = 1000 / _BackInfoSect.BackInfoSect.TimerPatron;
        this.patternTicks500 = 500 / _BackInfoSect.BackInfoSect.TimerPatron;
        this.patternTicks300 = 300 / _BackInfoSect.BackInfoSect.TimerPatron;
        // The section control's layout margins, widths and colours are fixed values, and the
        // section background matches the control background.
        this.sectionControl.UModeAutoAjustWidthSection = true;
        this.sectionControl.UMarginInterSection = 1;
        this.sectionControl.UMarginLeft = 85;
        this.sectionControl.UMarginRight = 45;
        this.sectionControl.USectionWidth = 60;
        this.sectionControl.BackColor = System.Drawing.Color.FromArgb(29, 45, 60);
        this.sectionControl.USectionBackColor = this.sectionControl.BackColor;
        this.sectionControl.UEnableSecctionOffWithPlayModeManual = _BackInfoSect.BackInfoSect.PlayStop.SectionsToOffWithPlayInOff;
        this.sectionControl.UEnableAddControls = true;
        this.sectionControl.UEnableAddControls = false;
        // Each alarm is turned on by default and turned off only when its stored threshold is
        // exactly zero.
        TankAlarms.MinimumLevelEnabled = true;
        if (_BackInfoSect.BackInfoSect.RegLevelMinimumTank == 0) {
            TankAlarms.MinimumLevelEnabled = false;
        }
        RegulationAlarms.ToleranceEnabled = true;
        if (_BackInfoSect.BackInfoSect.RegPorcentToleranceRegulation == 0) {
            RegulationAlarms.ToleranceEnabled = false;
        }
        // All three dose keys are cleared first so that only the stored selection ends up active.
        // A stored value outside 1 to 3 leaves every key inactive.
        this.dosisKeyOne.KeyActive = false;
        this.dosisKeyTwo.KeyActive = false;
        this.dosisKeyThree.KeyActive = false;
        // The key captions show the stored manual dose values with at least two digits. For
        // example, 5 is shown as "05".
        this.dosisKeyOne.TextKey = _BackInfoSect.BackInfoSect.VariDosisManual1.ToString("00");
        this.dosisKeyTwo.TextKey = _BackInfoSect.BackInfoSect.VariDosisManual2.ToString("00");
        this.dosisKeyThree.TextKey = _BackInfoSect.BackInfoSect.VariDosisManual3.ToString("00");
        this.dosisKeyOne.TimerSetMs = 1200;
        this.dosisKeyTwo.TimerSetMs = 1200;
        this.dosisKeyThree.TimerSetMs = 1200;
        int val4 = _BackInfoSect.BackInfoSect.VariDosisManualKeySelected;
        switch (val4) {
        case 1:
            this.dosisKeyOne.KeyActive = true;
            break;
        case 2:
            this.dosisKeyTwo.KeyActive = true;
            break;
        case 3:
            this.dosisKeyThree.KeyActive = true;
            break;
        }
        this.masterFlowPort.serialPort1.BaudRate = _BackInfoSect.BackInfoSect.PortModuleMFRSpeed;
        this.masterFlowPort.serialPort1.PortName = _BackInfoSect.BackInfoSect.PortModuleMFRNumber;
        this.masterFlowPort.AnchoLabor = (float)_BackInfoSect.BackInfoSect.AnchoLabor;
        this.masterFlowPort.Resolution = this.syncInfo.FlowResolution;
        // The three flow module flags start false and the stored mode turns on a subset. OnlyMaster
        // enables the module and the master, MasteAndFlow enables all three, OnlyFlow enables the
        // module and flow, and any other mode leaves the module off.
        this.masterFlowPort.EnableModulo = false;
        this.masterFlowPort.EnableUseMaster = false;
        this.masterFlowPort.EnableUseFlow = false;
        switch (_BackInfoSect.BackInfoSect.ModuleMFRMode1) {
        case _BackInfoSect.ModuleMFRMode.OnlyMaster:
            this.masterFlowPort.EnableModulo = true;
            this.masterFlowPort.EnableUseMaster = true;
            break;
        case _BackInfoSect.ModuleMFRMode.MasteAndFlow:
            this.masterFlowPort.EnableModulo = true;
            this.masterFlowPort.EnableUseMaster = true;
            this.masterFlowPort.EnableUseFlow = true;
            break;
        case _BackInfoSect.ModuleMFRMode.OnlyFlow:
            this.masterFlowPort.EnableModulo = true;
            this.masterFlowPort.EnableUseFlow = true;
            break;
        }
        this.switcherPort.serialPort1.BaudRate = _BackInfoSect.BackInfoSect.PortModuleSwicheraSpeed;
        this.switcherPort.serialPort1.PortName = _BackInfoSect.BackInfoSect.PortModuleSwicheraNumber;
        // The switch module is enabled only when the stored mode is Active. Every other value
        // leaves it disabled.
        _SwicherRs232Com.SwicherRs232Com.EnableModulo = false;
        switch (_BackInfoSect.BackInfoSect.ModuleSwichera1) {
        case _BackInfoSect.ModuleSwichera.Active:
            _SwicherRs232Com.SwicherRs232Com.EnableModulo = true;
            break;
        }
        // The extra key's visibility comes from the file check feature flags, not from the
        // settings store.
        this.simpleKeyEighteen.Visible = MainForm.FileCheckState.Features.ExtraKeyEnabled;
        // The valve, auto mode and section icons are refreshed last, so they reflect every value
        // applied above. Auto mode is refreshed with false.
        this.UpdateValveIcon();
        this.UpdateAutoMode(false);
        this.UpdateSectionsIcon();
        // The cut label text is fetched by index from the language string table, like the warning
        // texts at the start.
        this.cutLabelThree.Text = _GetStringIdiomaLight.GetStringIdiomaLight.GetString(378);
    }
}
