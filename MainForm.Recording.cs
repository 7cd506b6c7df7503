/*
 * Works out the spraying module's firmware level and turns automatic recording of the worked area
 * on or off. AppFlags.LClFPAut holds whether automatic mode is on, and AppFlags.WorkActive holds
 * whether recording is running. StartPlayback and StopPlayback set the PlayMapeo flags on MapJob
 * and Gps together, so those two never disagree. OnRefreshTick switches the mode, UpdatePlayState
 * starts or stops recording from the section, speed and GPS checks, and UpdateBackImage shows the
 * result on simpleKeyNine. Each of these raises the shared AppState.ModeActivate and ModeSave
 * flags.
 */
using System;
using TypesPoint;
using System.Windows.Forms;
using _GetStringIdiomaLight;
using _TeclaFPSimple;
using _GetID;
using _TeclaSimTxt;
using CMensajesFP;
using _FuncionesRS232;
using _Gps;
using _VirtualAntenna;
using _SectClassAux;
using _BackInfoSect;
using _MapCsv;
using _SelectVersionModule;
using _LicenseLoadSpecial;
using _SyncDeviceToModuloEE;
using _GetVersionModuleGeneral;
using System.Runtime.InteropServices;

public sealed partial class MainForm : System.Windows.Forms.Form
{
    #region "System"
    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        // Designer components are released only on an explicit Dispose, not on the finalizer path
        // where disposing is false.
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }
    #endregion

    #region "Configurar Version Modulo"
    /// <summary>
    /// Asks the module for its version over the port and speed held in BackInfoSect. If that
    /// communication fails, the user picks the version by hand in SelectVersionModule, and its Resu
    /// is cast straight to FirmwareModulePulve.
    /// </summary>
    private _BackInfoSect.BackInfoSect.FirmwareModulePulve GetFirmwareModule()
    {
        _BackInfoSect.BackInfoSect.FirmwareModulePulve Var = _BackInfoSect.BackInfoSect.FirmwareModulePulve.Version100;
        _GetVersionModuleGeneral.GetVersionModuleGeneral A = new _GetVersionModuleGeneral.GetVersionModuleGeneral(_BackInfoSect.BackInfoSect.PortModuleNumber, _BackInfoSect.BackInfoSect.PortModuleSpeed, _BackInfoSect.BackInfoSect.Idioma, false, _GetVersionModuleGeneral.GetVersionModuleGeneral.TypeModule.Pulverizacion);
        A.ShowDialog();
        if (_GetVersionModuleGeneral.GetVersionModuleGeneral.Resu.FailComm)
        {
            A.Close();
            _SelectVersionModule.SelectVersionModule F = new _SelectVersionModule.SelectVersionModule();
            F.ShowDialog();
            Var = (_BackInfoSect.BackInfoSect.FirmwareModulePulve)F.Resu;
            F.Close();
        }
        else
        {
            UInt16 CodVer = (UInt16)A.ResuVersion.Code;
            A.Close();
            // Codes map by range: below 260 gives Version100, 260 to 399 gives Version260, 400 to 599
            // gives Version400, and 600 or more gives Version600. For example, a code of 415 yields
            // Version400.
            if (CodVer < 260)
            {
                Var = _BackInfoSect.BackInfoSect.FirmwareModulePulve.Version100;
            }
            else if (CodVer >= 260 && CodVer < 400)
            {
                Var = _BackInfoSect.BackInfoSect.FirmwareModulePulve.Version260;
            }
            else if (CodVer >= 400 && CodVer < 600)
            {
                Var = _BackInfoSect.BackInfoSect.FirmwareModulePulve.Version400;
            }
            else
            {
                Var = _BackInfoSect.BackInfoSect.FirmwareModulePulve.Version600;
            }
        }
        return Var;
    }
    #endregion

    #region "Auxiliares"
    /// <summary>
    /// Restarts the elapsedTicks time base and marks recording as running in WorkActive, MapJob and
    /// Gps.
    /// </summary>
    private void StartPlayback()
    {
        elapsedTicks = System.Environment.TickCount;
        AppFlags.WorkActive = true;
        _MapJob.MapJob.PlayMapeo = true;
        _Gps.Gps.PlayMapeo = true;
        AppState.ModeActivate = true;
    }
    /// <summary>
    /// ModeSave is raised here only when recording had actually been running, so stopping an idle
    /// recorder leaves ModeSave untouched.
    /// </summary>
    private void StopPlayback()
    {
        if (AppFlags.WorkActive)
        {
            AppFlags.WorkActive = false;
            AppState.ModeSave = true;
        }
        _MapJob.MapJob.PlayMapeo = false;
        _Gps.Gps.PlayMapeo = false;
        AppState.ModeActivate = true;
    }
    #endregion

    #region "Tecla Manual/Auto"
    /// <summary>
    /// Leaves automatic mode and sets ModeSave even when nothing was recording. It then stores the
    /// current manual section state from sectionControl into SectionsManualBack.
    /// </summary>
    private void ApplyManualStop()
    {
        elapsedTicks = System.Environment.TickCount;
        AppFlags.LClFPAut = false;
        StopPlayback();
        AppState.ModeSave = true;
        AppState.ModeActivate = true;
        _BackInfoSect.BackInfoSect.SectionsManualBack = sectionControl.UpdateGetSectionsManual();
    }
    /// <summary>
    /// Automatic mode can be entered only when SpeedManualMode is false; otherwise this only raises
    /// ModeActivate.
    /// </summary>
    private void HandleAutoMode()
    {
        if (_BackInfoSect.BackInfoSect.SpeedManualMode == false)
        {
            elapsedTicks = System.Environment.TickCount;
            // The timer stays off during the validation and the possible yes/no prompt, and is
            // switched back on afterwards.
            refreshTimer.Enabled = false;
            // The fourth argument is true when sectionControl reports the module as not enabled.
            AppFlags.LClFPAut = ValidateOperation(false, false, true, !(sectionControl.UEnableModulo), true, true);
            // If validation passes while IsJobOpen is false, the user is asked whether to open a
            // new job. Yes creates it under the next free name and clears isCalibrated and
            // isConnected; no cancels automatic mode.
            if ((AppFlags.LClFPAut) && (AppState.IsJobOpen == false))
            {
                if (messageBox.MostrarSiNo(_BackInfoSect.BackInfoSect.Idioma, 16, 24) == true)
                {
                    CreateNewWork(NextFreeJobName());
                    isCalibrated = false;
                    isConnected = false;
                }
                else
                {
                    AppFlags.LClFPAut = false;
                }
            }
            // Recording starts only if automatic mode survived both the validation and the prompt.
            if (AppFlags.LClFPAut)
            {
                StartPlayback();
            }
            refreshTimer.Enabled = true;
        }
        AppState.ModeActivate = true;
    }
    /// <summary>
    /// Each call toggles the mode: if automatic mode is on it is switched off and the method
    /// returns early, so UpdateBackImage runs only after HandleAutoMode.
    /// </summary>
    private void OnRefreshTick(object sender, EventArgs e)
    {
        if (AppFlags.LClFPAut)
        {
            ApplyManualStop();
            return;
        }
        else
        {
            HandleAutoMode();
        }
        UpdateBackImage();
    }
    #endregion

    #region "Imagenes Tecla Manual/Auto"
    /// <summary>
    /// With SpeedManualMode, the image follows LClFPAut alone: ImgU2l22 when on, ImgU1l22 when off.
    /// </summary>
    private void UpdateBackImage()
    {
        if (_BackInfoSect.BackInfoSect.SpeedManualMode)
        {
            if (AppFlags.LClFPAut)
            {
                simpleKeyNine.ImageBack0 = ButtonImages.ImgU2l22();
            }
            else
            {
                simpleKeyNine.ImageBack0 = ButtonImages.ImgU1l22();
            }
        }
        else
        {
            //Por GPS
            if (AppState.IsJobOpen == false)
            {
                simpleKeyNine.ImageBack0 = ButtonImages.ImgU1l22();
            }
            else
            {
                // With LClFPSt and automatic mode both on, ImgU2l22 shows while recording and
                // ImgU3l22 shows while not recording. When LClFPSt is clear, the image follows
                // WorkActive alone.
                if (AppFlags.LClFPSt)
                {
                    if (AppFlags.LClFPAut)
                    {
                        if (AppFlags.WorkActive)
                        {
                            simpleKeyNine.ImageBack0 = ButtonImages.ImgU2l22();
                        }
                        else
                        {
                            simpleKeyNine.ImageBack0 = ButtonImages.ImgU3l22();
                        }
                    }
                    else
                    {
                        simpleKeyNine.ImageBack0 = ButtonImages.ImgU1l22();
                    }
                }
                else
                {
                    if (AppFlags.WorkActive)
                    {
                        simpleKeyNine.ImageBack0 = ButtonImages.ImgU2l22();
                    }
                    else
                    {
                        simpleKeyNine.ImageBack0 = ButtonImages.ImgU1l22();
                    }
                }
            }
        }
    }
    #endregion

    #region "Procedimientos adicionales"
    /// <summary>
    /// Recomputes LClFPSt on every call; it becomes true when either LClPress or the speed rule
    /// LClLiSpd applies. The result then decides whether recording is stopped or started.
    /// </summary>
    private void UpdatePlayState()
    {
        AppFlags.LClFPSt = false;
        //------------------------------------------------
        bool LFlGo = false;
        bool LFlSc1 = false;
        bool LFlTM1 = false;
        if (AppFlags.LClPress)
        {
            AppFlags.LClFPSt = true;
            // LFlSc1 notes that some section is active and LFlTM1 that none is; both are set only
            // under LClPress.
            if (_MapJob.MapJob.SectionsAnyActive) { LFlSc1 = true; } else { LFlTM1 = true; }
        }
        //------------------------------------------------
        bool LFlVEl = false;
        bool LFlTM2 = false;
        AppFlags.LClLiSpd = false;
        // LClLiSpd is set in Stop mode, and in NotStop mode only when VirGPSNoSpeed is set; any
        // other mode leaves it false.
        switch (_BackInfoSect.BackInfoSect.PlayStop.WithSpeedZero)
        {
            case _BackInfoSect.BackInfoSect.ModesPlayStopSpeedZero.NotStop:
                if (ConfigSettings.VirGPSNoSpeed)
                {
                    AppFlags.LClLiSpd = true;
                }
                break;
            case _BackInfoSect.BackInfoSect.ModesPlayStopSpeedZero.Stop:
                AppFlags.LClLiSpd = true;
                break;
        }
        //
        if (AppFlags.LClLiSpd)
        {
            AppFlags.LClFPSt = true;
            // LFlGo notes that GPS is OK and LFlTM2 that it is not.
            if (RunFlags.IsMoving) { LFlGo = true; } else { LFlTM2 = true; }
        }
        //------------------------------------------------
        bool LFlRa = false;
        if (MarchaRController.LFlRapOk)
        {
            LFlRa = true;
        }
        if (AppFlags.LClFPSt)
        {
            if (AppFlags.WorkActive)
            {
                bool LFlCond = false;
                // While recording, any one of these stops it: no active section under LClPress,
                // GPS not OK under LClLiSpd, or LFlRapOk.
                if (LFlTM1 || LFlTM2 || LFlRa)
                {
                    LFlCond = true;
                }
                if (LFlCond)
                {
                    StopPlayback();
                }
            }
            else
            {
                LFlVEl = false;
                // When not recording, nothing starts while VirWirReal and LFlRapOk are both set.
                if (ConfigSettings.VirWirReal && MarchaRController.LFlRapOk)
                {
                    return;
                }
                // Under LClLiSpd the three checks reduce to this: start when GPS is OK and either
                // LClPress is clear or a section is active. Example: with LClPress set, no section
                // active and GPS OK, every check fails, so LFlVEl stays false.
                if (AppFlags.LClLiSpd)
                {
                    if (LFlGo)
                    {
                        if (LFlSc1) { LFlVEl = true; }
                    }
                    if (LFlGo)
                    {
                        if (AppFlags.LClPress == false || LFlSc1) { LFlVEl = true; }
                    }
                    if (AppFlags.LClPress == false)
                    {
                        if (LFlGo) { LFlVEl = true; }
                    }
                }
                else
                {
                    // Without LClLiSpd, LClFPSt can only come from LClPress, so recording starts
                    // only when a section is active.
                    if (LFlSc1)
                    {
                        LFlVEl = true;
                    }
                }
                if (LFlVEl)
                {
                    StartPlayback();
                }
            }
        }
    }
    #endregion
}
