/*
 * Runs the machine's whole work cycle from one timer handler, which fires repeatedly and splits
 * its work among several counters. Each counter rises by one per tick and, on reaching its
 * threshold, resets to zero and runs its block, so every block repeats every N ticks. The blocks
 * share state through the static helpers and AppState, RunFlags and AppFlags: GPS parsing sets the
 * speed, which later blocks use for motion flags, alarms, CSV rows and section messages. Flags
 * such as SavePending, RefreshBackgroundPending and the module-search requests are raised in one
 * block and consumed in a later one or at the end of a tick. Modal dialogs are shown only while
 * refreshTimer is disabled, or inside the handler itself.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using _SectClassAux;

public sealed partial class MainForm:Form
{
  /// <summary>
  /// Each gated block below runs when its counter reaches its threshold. For example, with
  /// TimerRMCandVTG at 3 the GPS block runs on every third tick. The ungated checks at the end run
  /// on every tick.
  /// </summary>
  private void OnTimerTick( object sender, EventArgs e )
  { 

    lastValue++ ;
    // Either the simulator or the live GPS feeds the position, never both in one pass. Speed is
    // then taken from the manual setting or from the GPS.
    if (lastValue >= _BackInfoSect.BackInfoSect.TimerRMCandVTG)
    {
      lastValue = 0 ;
      if (_Gps.Gps.SimulatorEnable)
            { ReplaySimulatorAll() ; }
      else
            { ProcessGpsData( ) ; }

      if(_BackInfoSect.BackInfoSect.SpeedManualMode)
            {  RunFlags.Speed = _BackInfoSect.BackInfoSect.SpeedManualValue ; }
      else
            { RunFlags.Speed = _Gps.Gps.Speed ; }
    }

    mode ++;
    if(mode >= patternTicks300)
    {
      mode = 0 ;
      // These flags use thresholds of 0.5 and 2. At a speed of 1.2 the machine counts as moving
      // but not fast, so the tolerance alarm further down stays quiet.
      if (RunFlags.Speed > 0.5f)
            { RunFlags.IsMoving = true; }
      else
            { RunFlags.IsMoving = false; }

      if (RunFlags.Speed > 2)
            { RunFlags.IsFast = true; }
      else
            { RunFlags.IsFast = false; }

      jobDisplay.RotateNameMap( );
      // In manual mode the target dose comes from the job's fixed value. Otherwise the dose is
      // read from the colour of the prescription map pixel under the machine.
      if (_BackInfoSect.BackInfoSect.VariModeConsigna == _BackInfoSect.ModeConsigna.Manual)
      {
          AppState.DosisTarget = infoFile.MainInfoRenlarel.LoteMap.DosisManual ;
      }
      else
      {
          // The map image is copied into its own Bitmap so GetPixel can read it. Dispose frees the
          // copy straight away, since this runs on every pass of the block.
          System.Drawing.Bitmap Img_1 = new Bitmap( appMapPicture.Image) ;
          AppState.DosisTarget = _ShpApp.ShpApp.GetDosisFromColorV2(Img_1.GetPixel(_ShpApp.ShpApp.PositionMachine.X,_ShpApp.ShpApp.PositionMachine.Y).ToArgb());
          Img_1.Dispose() ; 
      }

      if ((AppState.br) && (consignaPanel.Visible))
      {

        // When the map is tied to GPS, MaquinaShow flips on each pass, so the machine marker
        // blinks. Otherwise the map is drawn without the marker.
        if (_ShpApp.ShpApp.ToReferenceToGps)
        {
          _ShpApp.ShpApp.MaquinaShow = !_ShpApp.ShpApp.MaquinaShow ;
          _ShpApp.ShpApp.DrawPolygonsGrfLight( MessageCodes.Position , MessageCodes.Heading );
        }
        else
        {
          _ShpApp.ShpApp.MaquinaShow = false;
          _ShpApp.ShpApp.DrawPolygonsGrfLight();
        }
        appMapPicture.Refresh( );
      }
      // Messages from the section module are flagged by the serial side and processed here, on the
      // UI thread.
      if (sectionControl.StatusRs232.NewMsn)
            { sectionControl.ProccesMsnReceived() ; }
    }

    pollInterval ++;
    if(pollInterval >= patternTicks500)
    {
      pollInterval = 0 ;  

      // isLoaded flips on every pass of this block. The icon swaps below use it to alternate two
      // images and make a blink.
      isLoaded = !isLoaded ;

      if (ConfigSettings.UseVirtualAntenna)
      {
          if (_VirtualAntenna.VirtualAntenna.Status.IsValid)
          {
            // A reverse-travel state machine runs only while the virtual antenna is valid. Its
            // headland variant applies while a headland is being processed, and its normal variant
            // applies otherwise.
            if (_Curvas.CurvaClass.IsProcessHead)
            { 
              switch (_BackInfoSect.BackInfoSect.MarchaR.MarchaRModeHeadland1)
              {
                case _BackInfoSect.BackInfoSect.MarchaRModeHeadland.Disable:
                break;

                case _BackInfoSect.BackInfoSect.MarchaRModeHeadland.EventTransition :

                  // The flow is EventNone, then Event, then (optionally)
                  // EventWaitTimeToChangeMode, then InvertAngle, then back to EventNone. The
                  // Process phase deliberately does nothing.
                  switch (MarchaRController.HeadlandState.Phase)
                  {
                    case MarchaRController.HeadlandState.HeadlandPhase.Process:
                      break;

                    case MarchaRController.HeadlandState.HeadlandPhase.EventNone:
                      // A reverse event from the virtual antenna shows the side icon and asks for
                      // the switch from the virtual antenna to the reference.
                      // ChangeToReferenceDone is then expected to be set once that switch is made.
                      if (_VirtualAntenna.VirtualAntenna.Status.EventMarchaR)
                      {
                        sideIcon.Visible = true;
                        MarchaRController.HeadlandState.Phase = MarchaRController.HeadlandState.HeadlandPhase.Event ;
                        MarchaRController.PendingChangeVirtualToReference = true;
                      }                       
                      break;

                    case MarchaRController.HeadlandState.HeadlandPhase.Event :
                      // The phase waits for the switch and for actual movement. If sections are in
                      // Auto, they are forced to Manual and a countdown starts before Auto
                      // returns.
                      if (MarchaRController.ChangeToReferenceDone && RunFlags.IsMoving)
                      {
                          MarchaRController.PendingChangeVirtualToReference = false ;
                          sideIcon.Visible = false;

                          if (syncInfo.SectionsModeWork1 == SectionsModeWork.Auto)
                          {
                            MarchaRController.HeadlandState.Counter = 0;
                            MarchaRController.HeadlandState.TimeToChangeMode = _BackInfoSect.BackInfoSect.MarchaR.TimeModeManual * 2;   // Because its timer is 500ms
                            SetModeSectionsWork(SectionsModeWork.Manual);
                            MarchaRController.HeadlandState.Phase = MarchaRController.HeadlandState.HeadlandPhase.EventWaitTimeToChangeMode;
                          }
                          else
                          {
                            MarchaRController.HeadlandState.Phase = MarchaRController.HeadlandState.HeadlandPhase.InvertAngle;
                          }
                      }
                      break;

                    case MarchaRController.HeadlandState.HeadlandPhase.EventWaitTimeToChangeMode :
                      // The counter rises once per pass of this block. With TimeModeManual set to
                      // 3, TimeToChangeMode is 6 and Auto comes back on the seventh pass.
                      MarchaRController.HeadlandState.Counter ++ ;
                      if (MarchaRController.HeadlandState.Counter > MarchaRController.HeadlandState.TimeToChangeMode)
                      {
                        SetModeSectionsWork(SectionsModeWork.Auto);
                        MarchaRController.HeadlandState.Phase = MarchaRController.HeadlandState.HeadlandPhase.InvertAngle  ;
                      }
                      break;

                    case MarchaRController.HeadlandState.HeadlandPhase.InvertAngle: 
                      // Clearing both the event and the done flag rearms the machine, so the next
                      // reverse event starts a fresh cycle.
                      _VirtualAntenna.VirtualAntenna.Status.EventMarchaR = false;
                      MarchaRController.ChangeToReferenceDone = false ;
                      MarchaRController.HeadlandState.Phase = MarchaRController.HeadlandState.HeadlandPhase.EventNone;
                      break;
                  }
                break;
              }
            }
            else
            {
              switch (_BackInfoSect.BackInfoSect.MarchaR.MarchaRModeNormal1)
              {
                case _BackInfoSect.BackInfoSect.MarchaRModeNormal.Disable:
                break;

                case _BackInfoSect.BackInfoSect.MarchaRModeNormal.EnableProcess:

                switch (MarchaRController.NormalMarchaState.Phase)
                {

                  case MarchaRController.NormalMarchaState.NormalMarchaPhase.EventNone:

                      // In normal travel the reverse event is honoured only when
                      // EnableInvertHeading is set. There is no movement check and no timed manual
                      // period here.
                      if (_BackInfoSect.BackInfoSect.MarchaR.EnableInvertHeading && (_VirtualAntenna.VirtualAntenna.Status.EventMarchaR))
                      { 
                          sideIcon.Visible = true  ;
                          MarchaRController.NormalMarchaState.Phase =  MarchaRController.NormalMarchaState.NormalMarchaPhase.Updated ;
                          MarchaRController.PendingChangeVirtualToReference = true;
                      }
                    break;

                  case MarchaRController.NormalMarchaState.NormalMarchaPhase.Updated:
                      if (MarchaRController.ChangeToReferenceDone )
                      {
                        MarchaRController.PendingChangeVirtualToReference = false ;
                        sideIcon.Visible = false  ;

                        MarchaRController.NormalMarchaState.Phase = MarchaRController.NormalMarchaState.NormalMarchaPhase.InvertAngle;
                        // Once the switch is done, Auto is applied again when it is already the
                        // current mode, rather than passing through a manual phase.
                        if (syncInfo.SectionsModeWork1 == SectionsModeWork.Auto)
                        {
                            SetModeSectionsWork(SectionsModeWork.Auto);
                        }
                      }
                      break;


                  case MarchaRController.NormalMarchaState.NormalMarchaPhase.InvertAngle:
                      MarchaRController.ChangeToReferenceDone = false;
                      _VirtualAntenna.VirtualAntenna.Status.EventMarchaR = false ;
                      MarchaRController.NormalMarchaState.Phase = MarchaRController.NormalMarchaState.NormalMarchaPhase.EventNone;
                      break;
                }
                break;
              }
            }
          } 
      }

      if (ConfigSettings.UseVirtualAntenna)
      {
        // Angular speed is computed only from a valid antenna. When the antenna is invalid the
        // speed is forced to zero, so the drawing code never uses a stale value.
        if (_VirtualAntenna.VirtualAntenna.Status.IsValid)
              { _VirtualAntenna.VirtualAntenna.UpdateSpeedAngular();}  
        else
              { _VirtualAntenna.VirtualAntenna.SpeedAngular = 0.0f;   }
      }

      // confirmStep counts passes of this block. On the fourth pass it exceeds 3 and confirmArmed
      // latches true.
      if (!confirmArmed)
      { 
        confirmStep++ ;
        if (confirmStep > 3)
              { confirmArmed = true; }
      }

      // jobMode counts down once per pass. When it drops below zero it is pinned at zero and auto
      // refresh turns on, which enables drawing further down.
      if (!isAutoRefresh)
      { 
        jobMode --;
        if (jobMode < 0 ) 
              {jobMode = 0 ;isAutoRefresh = true ;}
      }

      // The diagnostic labels are filled only in the manufacturer info mode. They show heading,
      // position, polygon and point counts, zoom and edge deltas, each formatted to two decimals
      // where a format is given.
      if(_BackInfoSect.BackInfoSect.EnableInfoFabricante)
      { 
        headerLabelOne.Text = ResourceLookup.GetString(-2042917093) + MessageCodes.Heading.ToString("F2");
        headerLabelTwo.Text = ResourceLookup.GetString(-2042917060) + MessageCodes.Position.Y.ToString("F2");
        headerLabelThree.Text = ResourceLookup.GetString(-2042917076) + MessageCodes.Position.X.ToString("F2"); 
        leftLabelOne.Text= ResourceLookup.GetString(-2042917028) + _MapJob.MapJob.DiscrPolygonActives.ToString() + 
        ResourceLookup.GetString(-2042917047) + _MapJob.MapJob.DiscrPolygonAll.ToString() ;
        statusLabelOne.Text = ResourceLookup.GetString(-2042916996) + _MapJob.MapJob.CountPointMap().ToString();
        statusLabelThree.Text =ResourceLookup.GetString(-2042917009) + _BackInfoSect.BackInfoSect.Zoom.ToString("F2");
        infoLabelTwo.Text =  ResourceLookup.GetString(-2042917244) + session.ChecksumErrors.ToString();
        infoLabelOne.Text = ResourceLookup.GetString(-2042917200) + session.ReadErrors.ToString();
        infoLabelFive.Text= ResourceLookup.GetString(-2042917213) + _Gps.Gps.PointSpeedEdgeDelta.X.ToString("F2") ;
        infoLabelFour.Text = ResourceLookup.GetString(-2042917156) +_Gps.Gps.PointSpeedEdgeDelta.Y.ToString("F2");
      }

      if(_Curvas.CurvaClass.IsProcessCurve || _Curvas.CurvaClass.IsProcessLine)
      {
        if (isLoaded)
          guideKey.ImageBack0 = ButtonImages.IconSoundCurvaLineIz() ;
        else
          guideKey.ImageBack0 = ButtonImages.IconSoundCurvaLineDe();
      }
     
      if (perimeterArea.Visible || _Curvas.CurvaClass.IsProcessHead)
      {
          if (isLoaded)
          { 
            simpleKeyTwentyFive.ImageBack0 = ButtonImages.IconSoundCorcheteV0()  ;
            simpleKeyTwentyFour.ImageBack0 = ButtonImages.IconSoundHeadAbajoR() ;
          }
          else
          {
            simpleKeyTwentyFive.ImageBack0 = ButtonImages.IconSoundCorcheteV1();
            simpleKeyTwentyFour.ImageBack0 = ButtonImages.IconSoundHeadAbajoV();
          }
      }

      // The keys are given the current tick count so they can time how long a press lasts.
      menuKeyFour.TimerCurrent = Environment.TickCount ;
      frontKeyPad.TimerCurrent = Environment.TickCount ;
      dosisKeyOne.TimerCurrent = Environment.TickCount ;
      dosisKeyTwo.TimerCurrent = Environment.TickCount ;
      dosisKeyThree.TimerCurrent = Environment.TickCount ;
      guideKey.TimerCurrent = Environment.TickCount ;

      // The valve label shows angular speed from the virtual antenna when it is enabled, and
      // otherwise from the map.
      if (_BackInfoSect.BackInfoSect.EnablePanelCorteVirtualInfoTest)
      {
        if (ConfigSettings.UseVirtualAntenna)
              { valveLabel.Text = _VirtualAntenna.VirtualAntenna.SpeedAngular.ToString("F2");} 
        else
              { valveLabel.Text = _MapJob.MapJob.SpeedAngularFromMap.ToString("F2"); } 
      }
    }

    failCount ++ ;
    if (failCount >= patternTicks1000)
    {
      failCount = 0 ;
      // The flow controller gets the same speed used everywhere else, manual or GPS.
      if (masterFlowPort.EnableUseFlow)
            { masterFlowPort.UpdateSpeed(RunFlags.Speed); }

      // While the RAM debugger window is open, new module data is appended, and the next read
      // request is sent on every pass of this block.
      if ((ramDebugger != null) && (ramDebugger.Visible))
      {
        if (_ControlCorteSections.ControlCorteSections.DebuggerRam.NewData)
        {
          _ControlCorteSections.ControlCorteSections.DebuggerRam.NewData = false;
          ramDebugger.AddInfo(_ControlCorteSections.ControlCorteSections.DebuggerRam.AddH,_ControlCorteSections.ControlCorteSections.DebuggerRam.DataH,true);
        }
        sectionControl.SendMsnDebuggerRead(_DebuggerShowRam.DebuggerShowRam.Resu.Add, _DebuggerShowRam.DebuggerShowRam.Resu.Count);
      }

      // The keypad button hides itself after keypadTimeout passes of this block, counting down by
      // one each time.
      if (keyPadButton.Visible)
            { if (keypadTimeout == 0 ) { keyPadButton.Visible = false;} else { keypadTimeout--; } }

      // The flag is cleared before saving, so one request causes exactly one save. The map lists
      // are written first, then the GPS correction values are copied into the job info and saved
      // to FileToJob.
      if ((AppState.SavePending) && (AppState.IsJobOpen))
      {
        AppState.SavePending = false;

        // During simulator playback the current message count is stored, so a reopened job can
        // resume from that offset.
        if (isPaused)
            { _MapJob.MapJob.MainFileHeader.OffsetSimulator = _Gps.Gps.SimulatorMsnCount ; }

        _MapJob.MapJob.SaveListsToFileV1(true);
        infoFile.MainInfoRenlarel.Varios.CorrectionAcum = _Gps.Gps.CorrectionAcum;
        infoFile.MainInfoRenlarel.Varios.PointSpeedEdgeDelta = _Gps.Gps.PointSpeedEdgeDelta;
        infoFile.Save(_BackInfoSect.BackInfoSect.FileToJob);
      }

      // After a reset, the first grid check passes true. Every later check passes false.
      if (isInitialized)
      {
        isInitialized = false;
        _Malla.Malla.CheckPoint(MessageCodes.Position ,true);
      }
      else
      {
        _Malla.Malla.CheckPoint(MessageCodes.Position, false);
      }

      // The camera window is positioned once after it opens, and then the flag is cleared.
      if (cameraOpened)
      {
            cameraBar.CamaraMoveWindow(0, 0, 800, 442);
            cameraOpened = false;
      }
    
      UpdateDisplays(false);
      
      // The playback progress is p1 scaled by 100 before the integer division, which keeps the
      // percentage exact. For example, p1 = 250 and p2 = 1000 gives 25, shown as "025%".
      if (isPaused)
      {
          long p1, p2;
          _Gps.Gps.GetInfoStreamSimulator(out p1, out p2) ;
          int i_j ;
          i_j = (int)((p1 * 100)/ p2) ;
          leftLabelTwo.Text = ResourceLookup.GetString(-2042917135) + i_j.ToString("D3") + "%"  ;
          if (_BackInfoSect.BackInfoSect.SimulatorContinue)
          {
            // At the end of the file with SimulatorContinue set, the job is closed, fertiliser,
            // time and hectares are reset, playback stops, and the file is reopened on a later
            // tick.
            if (_Gps.Gps.SimulatorEventEndFile==true)
            {
              _Gps.Gps.SimulatorEventEndFile = false ;
              ReplaySimulatorToRef();  
              _MapJob.MapJob.CloseMap();
              
              infoFile.MainInfoRenlarel.LoteMap.Fertilizante = 0.0f ;
              infoFile.MainInfoRenlarel.LoteMap.Tiempo = 0.0f ;

              _MapJob.MapJob.ClearHectares();
              StopPlayback();

              AppState.OpenFilePending = true;
              isInitialized = true;
              AppState.RefreshBackgroundPending = true;
            }
          }
      }
      
      // The job's maximum speed only ever rises, and only while work is active.
      if (AppFlags.WorkActive)
              { if (RunFlags.Speed > infoFile.MainInfoRenlarel.LoteMap.SpeedMaxima) { infoFile.MainInfoRenlarel.LoteMap.SpeedMaxima = RunFlags.Speed ;} }

      if (perimeterArea.Visible)
      {
        // The perimeter is updated only above a speed of 1, so a stationary machine does not add
        // points.
        if (RunFlags.Speed > 1.0f) 
              { perimeterArea.UpdateInfo(MessageCodes.Position, (double)MessageCodes.Heading) ; } 
      }

      if (_BackInfoSect.BackInfoSect.TypeOfGuie == TypesPoint.TypeCuves.Headland)
            { _Curvas.CurvaClass.CheckIfInCurveReference();}


      // The menu key image lights only when the module is enabled and its serial link reports no
      // failure.
      if (sectionControl.UEnableModulo)
      {
        if (sectionControl.StatusRs232.Fail)
              { menuKeyFour.SelectImage = false ; }
        else  { menuKeyFour.SelectImage = true; }
      }
      else
      {
        menuKeyFour.SelectImage = false;
      }

      if(AppState.IsJobOpen)
      {
        // One CSV row is written for each batch of new map data. The columns are longitude and
        // latitude with 14 decimals, the GPS-based time, speed with no decimals, worked width and
        // real dose.
        if (_MapJob.MapJob.NewDataWasAdded)
        { 
          _MapJob.MapJob.NewDataWasAdded = false; 

          string Long_G,Lat_G;
          float WidthToIgnore;
          Long_G= _Gps.Gps.PointCurrentGradesAbolute.X.ToString ("F14", System.Globalization.CultureInfo.InvariantCulture);
          Lat_G = _Gps.Gps.PointCurrentGradesAbolute.Y.ToString ("F14", System.Globalization.CultureInfo.InvariantCulture);

          // The width counts only the sections whose bit is set. For example, bits 0b101 with
          // lengths 2, 3 and 2 give a width of 4.0. Without bit mode, the full working width is
          // used.
          if (AppState.UseManualSections)
          {
            WidthToIgnore = 0.0f;
            for (int i = 0; i < _BackInfoSect.BackInfoSect.SectionsCount; i++)
            {
              if (_FuncionesRS232.CFuncionesRS232.IsBitSet((int)AppState.SectionsBits, i))
                    { WidthToIgnore = WidthToIgnore + _BackInfoSect.BackInfoSect.SectionsLength[i] ; }
            }
          }
          else
          {
            WidthToIgnore = (float)_BackInfoSect.BackInfoSect.AnchoLabor;
          }

          // Any width below 0.1 is logged as 0.05, so a row never records zero width.
          if (WidthToIgnore< 0.1)
            { WidthToIgnore = 0.05f ;}

          _MapCsv.MapCsv.AddLine(Long_G + "," + Lat_G + "," + startTime.ToString() + "," + RunFlags.Speed.ToString( "F0", System.Globalization.CultureInfo.InvariantCulture ) + "," + WidthToIgnore.ToString( "F2", System.Globalization.CultureInfo.InvariantCulture ) + "," + AppState.LoteAppDosisGlobalM3Ha.ToString("F1", System.Globalization.CultureInfo.InvariantCulture));
        }
      }
    }

    columnIndex++  ;
    if (columnIndex >= passCount)
    {
      columnIndex = 0 ;

      // Reset Modulo
      if ((_ControlCorteSections.ControlCorteSections.Status.ResetModuloActive) && (!ModuleSearch.StartSearchModule))
      {
        refreshTimer.Enabled = false ;
        _ControlCorteSections.ControlCorteSections.Status.ResetModuloActive = false;
        messageBox.MostrarOK(_BackInfoSect.BackInfoSect.Idioma,740,768) ;
        if (messageBox.MostrarSiNo(_BackInfoSect.BackInfoSect.Idioma,740,769))
        {
          ModuleSearch.SearchModuleCodeFind = true ;
          ModuleSearch.SaveFirmwareModule = true ;
        }
        refreshTimer.Enabled = true;
      }

      // Draw distance changes with speed only for maps with more shapes than the threshold. Small
      // maps always use the stopped-machine distance.
      if (_ShpApp.ShpApp.InfoMap.CountShapes> _BackInfoShpApp.BackInfoShpApp.ThresholdPolygonsChangeMethod )
      {
        if (RunFlags.Speed > 3 )
              { _ShpApp.ShpApp.MaxDistanceToDraw = _BackInfoShpApp.BackInfoShpApp.MaxDistanceToDrawWork; }
        else
              { _ShpApp.ShpApp.MaxDistanceToDraw = _BackInfoShpApp.BackInfoShpApp.MaxDistanceToDrawStop; }
      }
      else
      {
            _ShpApp.ShpApp.MaxDistanceToDraw = _BackInfoShpApp.BackInfoShpApp.MaxDistanceToDrawStop;
      }

      // The one-letter label shows whether the module's regulator is in automatic or manual mode.
      if(sectionControl.InfoModule.ReguladoraAuto)
            {sectionControl.labelInfoReg.Text = "R"  ;}
      else  {sectionControl.labelInfoReg.Text = "M"  ; }

      if (AppState.IsJobOpen)
      {
                _Gps.Gps.GetSignDirection() ;

      }

      // The GGA and GSA sentences flagged by the serial session are parsed here, and each flag is
      // cleared first so a sentence is handled only once.
      if (session.GgaReceived )
      {
        session.GgaReceived = false ;
        _Gps.Gps.ProcessMsnGGA( session.GgaMessage);
      }

      if(session.GsaReceived)
      {
        session.GsaReceived = false;
        _Gps.Gps.ProcessMsnGSA(session.GsaMessage);
      }

      // The first time the map is ready while work is active, drawing switches to GPS reference
      // and the background is scheduled for redraw. After that, the flag blocks any repeat.
      if ((AppState.br) && (AppFlags.WorkActive) && (!_ShpApp.ShpApp.ToReferenceToGps))
      { 
        _ShpApp.ShpApp.ToReferenceToGps = true; 
        AppState.RefreshBackgroundPending = true;
      }


      // DrawEnabled is recomputed on every pass and stays false unless auto refresh is on and a
      // job is open. With the virtual antenna enabled, the antenna must also be valid, and the
      // valve panel is shown while it is not.
      AppState.DrawEnabled = false;
      if ((isAutoRefresh) && (AppState.IsJobOpen))
      {
        if (ConfigSettings.UseVirtualAntenna)
        {
               if (_VirtualAntenna.VirtualAntenna.Status.IsValid)
               { AppState.DrawEnabled = true ;
                 if (valvePanel.Visible)
                      { valvePanel.Visible =  false ; }
               }
               else
               {
                 if(!valvePanel.Visible)
                    {valvePanel.Visible = true ; }
               } 
        }
        else
        {
          AppState.DrawEnabled = true;
          if (valvePanel.Visible)
               { valvePanel.Visible =  false ; }
        }
      }
    }

    //****************************************************************************

    lengthValue ++ ;
    if(lengthValue>=patternTicks3000)
    {
      lengthValue = 0 ;

      // A pending module search becomes two requests, search and firmware save, which the module
      // section at the end of a tick handles.
      if (ModuleSearch.StartSearchModule)
      {
        ModuleSearch.StartSearchModule = false ;
        ModuleSearch.SearchModuleCodeFind = true ;
        ModuleSearch.SaveFirmwareModule = true ;
      }

      if(_Gps.Gps.IsSignAvailable )
      {
        try
        {
          // An invalid GPS date or time makes the constructor throw. The empty catch then leaves
          // startTime at its previous value, which is also what the CSV rows use. The display
          // format is D/M/YYYY HH:MM:SS.
          startTime = new DateTime( (int)_Gps.Gps.TimeAnio, (int)_Gps.Gps.TimeMes, (int)_Gps.Gps.TimeDia, (int)_Gps.Gps.TimeHora, (int)_Gps.Gps.TimeMin, (int)_Gps.Gps.TimeSeg);
          startTime = startTime.AddHours(_BackInfoSect.BackInfoSect.HoraAjusteGPS);
        }
        catch{ 
        }
        this.infoLabelThree.Text = startTime.Day.ToString() + "/" + startTime.Month.ToString() + "/" + startTime.Year.ToString() + " " +
        startTime.Hour.ToString("D2") + ":" + startTime.Minute.ToString("D2") + ":" + startTime.Second.ToString("D2") ;
      }
      else
      {
        this.infoLabelThree.Text = "N/SS";
      }

      if ((AppState.IsJobOpen) && (AppFlags.LClFPAut))
      {
        _MapJob.MapJob.UpdateDiscriminate();
      }

      // The device clock is set once, after the first GPS signal latches isLocked, or again
      // whenever HoraToUpdateDevice is raised.
      if (((!isLocked) && (_Gps.Gps.IsSignAvailable)) || (_BackInfoSect.BackInfoSect.HoraToUpdateDevice))
      {
        _BackInfoSect.BackInfoSect.HoraToUpdateDevice =false ;
        SystemTime B = default(SystemTime) ;

        try
        {
            lastTime = new DateTime( (int)_Gps.Gps.TimeAnio, (int)_Gps.Gps.TimeMes, (int)_Gps.Gps.TimeDia, (int)_Gps.Gps.TimeHora, (int)_Gps.Gps.TimeMin, (int)_Gps.Gps.TimeSeg);
            lastTime = lastTime.AddHours(_BackInfoSect.BackInfoSect.HoraAjusteDevice);
            // GetSystemTime fills the structure first, so any field not overwritten below keeps a
            // current value. Milliseconds are zeroed because the GPS time has whole seconds.
            GetSystemTime(ref B);
            B.Year         = System.Convert.ToUInt16(lastTime.Year) ;
            B.Month        = System.Convert.ToUInt16(lastTime.Month) ;
            B.Day          = System.Convert.ToUInt16(lastTime.Day);
            B.Hour         = System.Convert.ToUInt16(lastTime.Hour);
            B.Minute       = System.Convert.ToUInt16(lastTime.Minute);
            B.Second       = System.Convert.ToUInt16(lastTime.Second);
            B.Milliseconds = 0;
            SetSystemTime(ref B);
            isLocked = true ;
        }
        catch
        {}
      }

      _Gps.Gps.UpdatePointEach3Sencod();
      
      // All alarm flags are cleared on every pass, so they show only this pass's readings and
      // never stay latched.
      bool alarmTolUmbrial = false;
      RegulationState.ToleranceExceeded = false;
      TankAlarms.LevelLow = false;
      TankAlarms.LevelCritical = false;
      if (AppFlags.WorkActive)
      {
        if ((ConfigSettings.SecRgbNoPlay) || (masterFlowPort.EnableUseFlow) )
        {
          if (RegulationAlarms.ToleranceEnabled)
          {
            if((sectionControl.InfoModule.ReguladoraAuto) ||(masterFlowPort.EnableUseFlow))
            {
              if(RunFlags.IsFast)
              {
                // The error is relative to the target. A target of 100 and a real dose of 88 gives
                // 12 percent, which sounds the alarm when the tolerance is 10.
                float p3 =System.Math.Abs(AppState.DosisTarget - AppState.LoteAppDosisGlobalM3Ha);
                p3 = p3 / AppState.DosisTarget * 100 ;
                if(p3 >_BackInfoSect.BackInfoSect.RegPorcentToleranceRegulation)
                {
                  alarmSound.Play();
                  RegulationState.ToleranceExceeded = true;
                } 
              }
            }          
          }
          
          if (TankAlarms.MinimumLevelEnabled)
          {
              // The low level is compared with the configured minimum, while below 10 counts as
              // critical.
              if (syncInfo.LevelTank < _BackInfoSect.BackInfoSect.RegLevelMinimumTank)
                { TankAlarms.LevelLow = true;}
              if (syncInfo.LevelTank < 10)
                { TankAlarms.LevelCritical = true; }
          }

          // The threshold sound plays when a low tank is reported while the module is active and
          // no tolerance alarm is already set. It also plays when a critical level occurs while
          // moving fast.
          if (((TankAlarms.ModuleActive) && (TankAlarms.LevelLow) && (!RegulationState.ToleranceExceeded)) || ((TankAlarms.LevelCritical) && (RunFlags.IsFast))) 
            { alarmTolUmbrial = true; }

          // The low-level message is shown once per arming, and it also clears ModuleActive, which
          // turns off the low-tank part of the sound condition above.
          if ((TankAlarms.ShowLevelMessage) && (TankAlarms.LevelLow))
          {
            TankAlarms.ShowLevelMessage = false;
            messageBox.MostrarOK(_BackInfoSect.BackInfoSect.Idioma,70,399) ;
            TankAlarms.ModuleActive = false;
          }

        }
        
      }

      //Evalua si el módulo está fallado 
      if (_ControlCorteSections.ControlCorteSections.Fail.SomeFail)
      {
        if((sectionControl.UEnableModulo) || (masterFlowPort.EnableUseFlow) )
        {
          alarmTolUmbrial = true;
        }
      }
     
      if (alarmTolUmbrial)
      {
        startSound.Play() ; 
      }

      // The label appears only when there is an alarm. A module failure replaces the other texts,
      // while the tolerance and low-level texts are joined with the same separator string.
      if ((!RegulationState.ToleranceExceeded) && (!TankAlarms.LevelLow) && (!_ControlCorteSections.ControlCorteSections.Fail.SomeFail))
           { flowLabel.Visible = false; }
      else
      {
        flowLabel.Visible = true;
        flowLabel.Text = string.Empty ;

        if (_ControlCorteSections.ControlCorteSections.Fail.SomeFail)
            { flowLabel.Text = WarningMessages.ModuleFailText; }
        else
        {
            if (RegulationState.ToleranceExceeded) 
                { flowLabel.Text = ResourceLookup.GetString(-2042917266) + WarningMessages.ToleranceText ;  }

            if (TankAlarms.LevelLow)
                { flowLabel.Text = flowLabel.Text + ResourceLookup.GetString(-2042917266) + WarningMessages.LevelLowText ; }
        }
      }
    }
   
    offsetValue++ ;
    if (offsetValue >=gainValue)
    {
      offsetValue = 0;    

      // If reference distance is lost or map capacity is reached, mapping and work stop and a save
      // is queued. isCalibrated and isConnected latch so each message appears only once.
      if ((AppState.IsJobOpen) && (AppFlags.LClFPAut))
      {
        if ((!_Gps.Gps.ReferenceDistanceOk) && (!isCalibrated))
        {
          AppFlags.LClFPAut = false;
          AppFlags.WorkActive = false;
          AppState.SavePending = true;
          _MapJob.MapJob.PlayMapeo = false;
          _Gps.Gps.PlayMapeo = false;
          messageBox.MostrarOK(_BackInfoSect.BackInfoSect.Idioma,20,168) ;
          isCalibrated = true;
        }

        if ((_MapJob.MapJob.LimitCapacityReached) && (!isConnected))
        {
          AppFlags.WorkActive = false;
          AppFlags.LClFPAut = false;
          AppState.SavePending = true;
          _MapJob.MapJob.PlayMapeo = false;
          _Gps.Gps.PlayMapeo = false;
          messageBox.MostrarOK(_BackInfoSect.BackInfoSect.Idioma,20,132) ;
          isConnected = true;
        }
      }

      // The missing-file counters for the other systems are reset on every pass. Only MapSections
      // checks its module file on disk.
      FileCheckState.MissingTemplateCount = 0;

      switch (_BackInfoSect.BackInfoSect.VariModeWorkSystem)
      {
        case _BackInfoSect.ModeWorkSystem.MapFull: 
          FileCheckState.MissingModuleCount = 0;
          break;

        case _BackInfoSect.ModeWorkSystem.MapFlow:
          FileCheckState.MissingModuleV4Count = 0;
          break;

        case _BackInfoSect.ModeWorkSystem.MapSections :

          if (System.IO.File.Exists(FileCheckState.AppPaths.DataPath + "Mtc_Module_V2.mtc") == false)
          {
            // The count rises only on consecutive misses and resets when the file is found. On the
            // fourth miss in a row, the timer stops, the session closes and the form closes.
            FileCheckState.MissingModuleCount++ ;
            if (FileCheckState.MissingModuleCount > 3)
            {
              refreshTimer.Enabled = false;
              messageBox.MostrarOK(_BackInfoSect.BackInfoSect.Idioma,58,383) ;
              CloseMainSession();
              base.Close();
            }
          }
          else
          { 
            FileCheckState.MissingModuleCount = 0;
          }
          break;
      }

      if ((_Gps.Gps.IsSignAvailable) && (AppFlags.WorkActive) && (AppState.IsJobOpen))
      {
        // Elapsed milliseconds are converted to hours and added to the job time. For example, 5000
        // ms adds about 0.00139 hours.
        float elapsed = Environment.TickCount - elapsedTicks;
        elapsedTicks = Environment.TickCount;
        infoFile.MainInfoRenlarel.LoteMap.Tiempo = infoFile.MainInfoRenlarel.LoteMap.Tiempo + (elapsed / 3600000f) ;
      }

      _MapJob.MapJob.UpdateHectares();
    }

    stepIndex ++ ;
    // When the job is open, a save is requested every TimerSaveMapshp ticks. The save itself runs
    // in the block gated by patternTicks1000.
    if (stepIndex>=_BackInfoSect.BackInfoSect.TimerSaveMapshp)
    { 
      stepIndex = 0;
      if (AppState.IsJobOpen)
            { AppState.SavePending = true; }
    }

    //UPDATE INFO BAR 1 
    sampleIndex ++ ;
    if(sampleIndex >= _BackInfoSect.BackInfoSect.TimerBar)
    {
      sampleIndex = 0 ;
      // Distance to the AB line is measured from the real antenna's filtered point or from the
      // current position, depending on the setting.
      if(_BackInfoSect.BackInfoSect.BarLightWithAntReal)
        _Gps.Gps.UpdateDistanceToRectAB0(_Gps.Gps.PointCurrentUtmRelativeFiltered) ;
      else
        _Gps.Gps.UpdateDistanceToRectAB0(MessageCodes.Position) ;
      
      controlBar.EnabledGuia = (session.MsnGGA_OK) && (_Gps.Gps.IsSignAvailable) ;
      // A NaN or infinite distance is replaced with zero before the bar and arrow paint, so they
      // always get a finite value.
      if (double.IsNaN(_Gps.Gps.DistanciaBar) || double.IsInfinity(_Gps.Gps.DistanciaBar))
        _Gps.Gps.DistanciaBar = 0.0;
      controlBar.PaintBar(_Gps.Gps.DistanciaBar, _Gps.Gps.SignBar); 
      arrowGuide.UpdateDrawInfo(_Gps.Gps.DistanciaBar,_Gps.Gps.SignBar);   
    }
    
          
    // UPDATE SECU
    minValue ++;
    if (minValue >= _BackInfoSect.BackInfoSect.TimerUpdateCorteAll)
    {
      minValue = 0 ;

      // The section message sent to the module depends on its work mode. NoUse sends only when
      // sync mode is on, Manual reads the manual section keys, and Auto takes the sections
      // from the map.
      if (AppFlags.LClFPAut)
            { UpdatePlayState() ;}

      if (sectionControl.UEnableModulo)
      {
        switch (sectionControl.UModeWork)
        {
          case SectionsModeWork.NoUse:
            if (ConfigSettings.SecRgbNoPlay)
                  { sectionControl.SendMsnToSyncroManual(AppFlags.WorkActive,AppState.SyncFlagOne,AppState.SyncFlagTwo,RunFlags.Speed,AppState.DosisTarget);}
            break;
            
          case SectionsModeWork.Manual :
            AppState.SectionsBits = sectionControl.UpdateGetSectionsManual();
            sectionControl.SendMsnToSyncroManual(AppFlags.WorkActive,AppState.SyncFlagOne,AppState.SyncFlagTwo,RunFlags.Speed,AppState.DosisTarget);
            break;

          case SectionsModeWork.Auto :
            bool sendActiveSections = true ;

            // When the target dose is below 0.1 and zero dose closes sections, an all-zero section
            // set is sent and the section bits are cleared instead of the map's active set.
            if((AppState.DosisTarget < 0.1 ) && (ConfigSettings.SecRgbAutoActivate))
            {
              sectionControl.SendMsnToSyncroAuto(AppFlags.WorkActive,AppState.SyncFlagOne,AppState.SyncFlagTwo,RunFlags.Speed,AppState.DosisTarget,_MapJob.MapJob.GetSectionsActiveAllZero());
              AppState.SectionsBits =  0;
              sendActiveSections = false ;
            }  
            if (sendActiveSections)
            {
              sectionControl.SendMsnToSyncroAuto(AppFlags.WorkActive,AppState.SyncFlagOne,AppState.SyncFlagTwo,RunFlags.Speed,AppState.DosisTarget ,_MapJob.MapJob.GetSectionsActiveV0());
              AppState.SectionsBits = _MapJob.MapJob.GetSectionsBitsActive() ; 
            }
            break;

          // Both test modes send the same message with a fixed last argument of 100.
          case SectionsModeWork.TestOnOff:
            sectionControl.SendMsnTest(AppFlags.WorkActive,AppState.SyncFlagOne,AppState.SyncFlagOne,false,(byte)RunFlags.Speed,(short)AppState.DosisTarget,100);
            break;

          case SectionsModeWork.Test3State :
            sectionControl.SendMsnTest(AppFlags.WorkActive,AppState.SyncFlagOne,AppState.SyncFlagOne,false,(byte)RunFlags.Speed,(short)AppState.DosisTarget,100);
            break;

          case SectionsModeWork.Virtual :

            if (_BackInfoSect.BackInfoSect.ForceSectionVirtualSpecial)
            {
              AppState.SectionsBits = sectionControl.UpdateGetSectionsManual();
              sectionControl.SendMsnToSyncroManual(AppFlags.WorkActive,AppState.SyncFlagOne,AppState.SyncFlagTwo,RunFlags.Speed,AppState.DosisTarget);
            }
            else
            { 
              sectionControl.SendMsnToSyncroAuto(AppFlags.WorkActive,AppState.SyncFlagOne,AppState.SyncFlagTwo,RunFlags.Speed,AppState.DosisTarget,_MapJob.MapJob.GetSectionsActiveV0());
              AppState.SectionsBits = _MapJob.MapJob.GetSectionsBitsActive() ; 
            }
            break;

        }
      }
      else
      {
          // Even without the module, Virtual still produces section bits and
          // messages, so painting and logging keep working.
          if (syncInfo.SectionsModeWork1 == SectionsModeWork.Virtual)
          {
            if (_BackInfoSect.BackInfoSect.ForceSectionVirtualSpecial)
            {
              AppState.SectionsBits = sectionControl.UpdateGetSectionsManual();
              sectionControl.SendMsnToSyncroManual(AppFlags.WorkActive,AppState.SyncFlagOne,AppState.SyncFlagTwo,RunFlags.Speed,AppState.DosisTarget);
            }
            else
            { 
              sectionControl.SendMsnToSyncroAuto(AppFlags.WorkActive,AppState.SyncFlagOne,AppState.SyncFlagTwo,RunFlags.Speed,AppState.DosisTarget,_MapJob.MapJob.GetSectionsActiveV0());
              AppState.SectionsBits = _MapJob.MapJob.GetSectionsBitsActive() ; 
            }
          }
      }
    }

    retryCount++ ;
    if(retryCount>=_BackInfoSect.BackInfoSect.TimerShp)
    {
      retryCount = 0 ;

      if (_BackInfoSect.BackInfoSect.EnableInfoFabricante)
      {
        // The rate is 1000 divided by the milliseconds since the last frame. For example, 250 ms
        // gives 4 Hz.
        double frameTime = System.Environment.TickCount - pressureValue;
        pressureValue = System.Environment.TickCount;
        statusLabelTwo.Text = ResourceLookup.GetString(-2042918469) + System.Math.Round((1000d/frameTime),2) + " Hz";
      }

      // With no job open, the heading is zeroed, so the camera and machine are drawn facing a
      // fixed direction.
      if(AppState.IsJobOpen == false )
            { MessageCodes.Heading = 0.0f; }
      // The camera must be set before the model view opens, and every drawing call must come
      // between OpenModelView and CloseModelView.
      _OpenGL.OpenGl.MoveCamara(MessageCodes.Position.X,MessageCodes.Position.Y,mapZoomScale,MessageCodes.Heading);
      _OpenGL.OpenGl.OpenModelView();

      if (AppState.DrawEnabled)
      {
        if (ConfigSettings.UseVirtualAntenna) 
              { _MapJob.MapJob.UpdateSpeeds(RunFlags.Speed, _VirtualAntenna.VirtualAntenna.SpeedAngular,_VirtualAntenna.VirtualAntenna.ResuAzimutRad); }
        else 
              { _MapJob.MapJob.UpdateSpeeds(RunFlags.Speed, _VirtualAntenna.VirtualAntenna.SpeedAngular,MessageCodes.Heading); }
        
        
        // In bit mode only the active sections are painted. Otherwise 65535, with all sixteen low
        // bits set, paints every section.
        if (AppState.UseManualSections)  
              { _MapJob.MapJob.ProcessSects.UpdateSectionsPaint((int)AppState.SectionsBits); }
        else  
              { _MapJob.MapJob.ProcessSects.UpdateSectionsPaint(65535); } 

        _MapJob.MapJob.PointCurrentRelative = MessageCodes.Position ;
        _Curvas.CurvaClass.PointCurrentRelative = MessageCodes.Position ;
        _Curvas.CurvaClass.Grados = (double)MessageCodes.Heading ;

        _Curvas.CurvaClass.CheckChangeSegemntAndThreeParallel() ;

        // A segment change hands the new A and B points and trajectories to the GPS helper, so the
        // guidance bar measures against the new line.
        if(_Curvas.CurvaClass.NewChangeOfSegment)
        {
          _Curvas.CurvaClass.NewChangeOfSegment = false;
          _Gps.Gps.LoadNewRect( 
                    _Curvas.CurvaClass.SegmentPointA, 
                    _Curvas.CurvaClass.SegmentPointB, 
                    _Curvas.CurvaClass.SegmentTrajectoryG, 
                    _Curvas.CurvaClass.SegmentTrajectoryR ) ;
        }


          // The drawing order sets layering: grid, polygons, curves and guides, then the flag,
          // with the machine drawn last and outside the DrawEnabled check, so it shows even when
          // the map is not drawn.
          _Malla.Malla.Draw() ;
          
          if (ConfigSettings.UseVirtualAntenna) 
                { _MapJob.MapJob.DrawAllPolygones(MessageCodes.HeadingSection); }
          else  
                { _MapJob.MapJob.DrawAllPolygones(MessageCodes.Heading); }

          _Curvas.CurvaClass.DrawCurveInProcess() ;               
          _Curvas.CurvaClass.DrawThreeParalell() ; 
          _Curvas.CurvaClass.DrawGuieHead() ; 
          _Curvas.CurvaClass.DrawGuieCurve();
          _Curvas.CurvaClass.DrawGuieLine();
          _Banderas.Bandera.DrawFlag((float)MessageCodes.Heading);

      }
      
      _MachinesFP.MachineFP.DrawMachine(MessageCodes.Position.X, MessageCodes.Position.Y,MessageCodes.HeadingSection, MessageCodes.Heading);
      _OpenGL.OpenGl.CloseModelView();
      this.Refresh();
    }

    // This check runs on every tick, so a background refresh requested anywhere above is done by
    // the end of the same tick.
    if (AppState.RefreshBackgroundPending)
    {
      AppState.RefreshBackgroundPending = false;
      UpdateBackgroundImages();
    }

    if (sectionControl.UEnableModulo)
    {
      bool portsClosed = false;
      // The serial ports are closed before the firmware is read and saved to the registry.
      // portsClosed records this, so the search step below does not close them a second time.
      if (ModuleSearch.SaveFirmwareModule)
      {
        ModuleSearch.SaveFirmwareModule = false;
        portsClosed = true;
        SetSerialPortsOpen(false);
        _BackInfoSect.BackInfoSect.FirmwareModulePulve1 = GetFirmwareModule();
        _BackInfoSect.BackInfoSect.SaveToRegistry();
      }
      sectionControl.FirmwareModule = (_ControlCorteSections.ControlCorteSections.FirmwareModulePulve)_BackInfoSect.BackInfoSect.FirmwareModulePulve1;

      if (ModuleSearch.SearchModuleCodeFind)
      {
        ModuleSearch.SearchModuleCodeFind = false;
        if (!portsClosed)
              { SetSerialPortsOpen(false); }
        // The sync dialog runs modally with the module port, speed, language and firmware bytes. A
        // failure shows a message, and in every case the reset flag is cleared and the ports are
        // reopened.
        _SyncDeviceToModuloEE.SyncDeviceToModuleEE syncForm = new _SyncDeviceToModuloEE.SyncDeviceToModuleEE(_BackInfoSect.BackInfoSect.PortModuleNumber, _BackInfoSect.BackInfoSect.PortModuleSpeed, _BackInfoSect.BackInfoSect.Idioma, GetFirmwareBytes());
        syncForm.ShowDialog();
        bool syncOk = syncForm.ResuOk;
        syncForm.Close();
        if (!syncOk)
              { messageBox.MostrarOK(_BackInfoSect.BackInfoSect.Idioma,149,197); }
        _ControlCorteSections.ControlCorteSections.Status.ResetModuloActive = false;
        SetSerialPortsOpen(true);
      }
    }

    // The pending UI requests are handled once per tick. Each flag is cleared before its handler
    // runs.
    if (AppState.AutoModePending)
    {
      AppState.AutoModePending = false;
      HandleAutoMode();
    }

    if ((AppState.ValveIconPending) && (ConfigSettings.SecRgbNoPlay))
    {
      AppState.ValveIconPending = false;
      UpdateValveIcon();
      UpdateValveState(true);
    }

    if (AppState.SectionsModePending)
    {
      AppState.SectionsModePending = false;
      // The section mode follows the module's report, using Auto when its sections are automatic
      // and Manual otherwise.
      if (sectionControl.InfoModule.SectionsAuto)
            { sectionControl.UModeWork = SectionsModeWork.Auto; }
      else
            { sectionControl.UModeWork = SectionsModeWork.Manual; }
      UpdateSectionsIcon();
    }

    if (masterFlowPort.EnableModulo)
    {
      // Frames flagged by the serial side are processed here on the UI thread. Each flag is
      // cleared first, so a frame is processed once.
      if (_MasterFlowRs232Com.MasterFlowRs232Com.Rs232.Frame_27_01_New)
      {
        _MasterFlowRs232Com.MasterFlowRs232Com.Rs232.Frame_27_01_New = false;
        masterFlowPort.ProcessMsn27_01();
      }
      if (_MasterFlowRs232Com.MasterFlowRs232Com.Rs232.Frame_27_02_New)
      {
        _MasterFlowRs232Com.MasterFlowRs232Com.Rs232.Frame_27_02_New = false;
        masterFlowPort.ProcessMsn27_02();
      }
      masterFlowPort.TramaVccBoard();
    }

    if ((_SwicherRs232Com.SwicherRs232Com.EnableModulo) && (_SwicherRs232Com.SwicherRs232Com.Rs232.Frame_28_01_New))
    {
      _SwicherRs232Com.SwicherRs232Com.Rs232.Frame_28_01_New = false;
      switcherPort.ProcessMsn28_01();
    }
  }
}
