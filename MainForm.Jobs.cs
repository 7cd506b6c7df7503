/*
 * Runs the main screen's event handlers for opening and creating jobs, entering manual dose
 * presets and manual speed, switching valve and section modes, and building the byte image of the
 * firmware settings. Most actions first pass through ValidateOperation, which shows at most one
 * blocking message from its ordered chain of checks, plus a separate capacity message. Job data
 * flows from the job dialog through CreateNewWork or LoadWorkFromFile into the map, curve, flag,
 * grid and CSV layers and into infoFile. SyncToModule then pushes the infoFile array to the
 * module, with the section control port closed during the transfer. State is shared through the
 * _BackInfoSect settings, the AppState flags and infoFile.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;

public sealed partial class MainForm : Form
{
	private void ShowConfirmOverlay(object sender, MouseEventArgs e)
	{
		// Fixed screen rectangle for the confirm hotspot. The bounds are exclusive, so a tap
		// exactly on an edge such as X = 287 is ignored.
		Rectangle area = new Rectangle(287, 196, 230, 141);
		// The && chain short-circuits, so ValidateOperation and its message boxes run only for
		// taps inside the rectangle. Comm and session checks are skipped according to the module
		// and ConfigSettings state.
		if (e.X > area.X && e.X < area.X + area.Width && e.Y > area.Y && e.Y < area.Y + area.Height && ValidateOperation(false, false, false, !sectionControl.UEnableModulo, !ConfigSettings.UseVirtualAntenna, true))
		{
			if (_BackInfoSect.BackInfoSect.TypeOfGuie == TypesPoint.TypeCuves.CreateAB)
			{
				if (_Curvas.CurvaClass.IsLineABLoad())
				{
					// The overlay appears only once confirmArmed has been set elsewhere;
					// OnConfirmOverlayClick clears the flag again.
					if (confirmArmed)
					{
						confirmOverlay.Enabled = true;
						confirmOverlay.Visible = true;
						confirmOverlay.BringToFront();
					}
				}
				else
				{
					messageBox.MostrarOK(_BackInfoSect.BackInfoSect.Idioma, 198, 199);
				}
			}
			else if (_BackInfoSect.BackInfoSect.TypeOfGuie == TypesPoint.TypeCuves.CreateAB_Curvy || _BackInfoSect.BackInfoSect.TypeOfGuie == TypesPoint.TypeCuves.ParallelLine)
			{
				// Either kind of loaded curve guide allows the confirmation for both Curve and
				// CurveIdenty guide types.
				if (_Curvas.CurvaClass.IsLineCurveLoad() || _Curvas.CurvaClass.IsLineCurveIdentyLoad())
				{
					if (confirmArmed)
					{
						confirmOverlay.Enabled = true;
						confirmOverlay.Visible = true;
						confirmOverlay.BringToFront();
					}
				}
				else
				{
					messageBox.MostrarOK(_BackInfoSect.BackInfoSect.Idioma, 198, 199);
				}
			}
		}
	}

	private void OnConfirmOverlayClick(object sender, MouseEventArgs e)
	{
		// Only a tap on the right half applies the correction. With a width of 200, X = 150
		// applies it, while X = 100 just closes the overlay.
		if (e.X > confirmOverlay.Width / 2)
		{
			UpdateCorrection((float)_Gps.Gps.DistanciaBar);
		}
		// Both halves close the overlay and disarm it, so it stays hidden until confirmArmed is
		// set again.
		confirmOverlay.Enabled = false;
		confirmOverlay.Visible = false;
		confirmStep = 0;
		confirmArmed = false;
	}

	private void ShowAutoPanel(object sender, EventArgs e)
	{
		// The panel is shown only while paused; otherwise the event is ignored.
		if (isPaused)
		{
			autoHidePanel.Visible = true;
		}
	}

	private void OpenWorkDialog(object sender, EventArgs e)
	{
		// This is the flag OnExternStopEnabled requires before calling ApplyManualStop. While it
		// is set, the job dialog is refused with a message.
		if (AppFlags.LClFPAut)
		{
			messageBox.MostrarOK(_BackInfoSect.BackInfoSect.Idioma, 16, 59);
			return;
		}
		// Captured before the dialog runs, so the Current branches below act on whether a job was
		// loaded when the dialog opened.
		bool workLoaded = AppState.IsJobOpen;
		bool workLoadedForApp = AppState.IsJobOpen;
		isAutoRefresh = false;
		jobMode = 2;
		// The serial ports stay closed and the session closed while jobs are being switched; both
		// are reopened at the end of this method.
		SetSerialPortsOpen(false);
		CloseMainSession();
		_GestionWorksSectEx.GestionWorksSectEx dialog = new _GestionWorksSectEx.GestionWorksSectEx(ResourceLookup.fv(-2042916812), ResourceLookup.fv(-2042916806), workLoaded);
		dialog.ShowDialog();
		// All dialog results are read before Close is called.
		_GestionWorksSectEx.GestionMapStates jobResult = dialog.ResuKeyGestionJob;
		_GestionWorksSectEx.GestionMapStates appResult = dialog.ResuKeyGestionApp;
		_GestionWorksSectEx.GestionMapStates rangeResult = dialog.ResuKeyGestionRange;
		string jobItem = dialog.ResuItemSelectedJob;
		string appItem = dialog.ResuItemSelectedApp;
		string rangeItem = dialog.ResuItemSelectedRange;
		dialog.Close();
		ApplyConfiguration();
		_MapJob.MapJob.EnableAllScreen = false;
		_MapJob.MapJob.ZoomGeneral = mapZoomScale;
		switch (jobResult)
		{
			case _GestionWorksSectEx.GestionMapStates.New:
				// These flags skip the work, comm, antenna and app checks, so only the session,
				// GPS signal and capacity checks can block a new or opened job.
				if (ValidateOperation(false, false, true, true, true, true))
				{
					CreateNewWork(jobItem);
				}
				break;
			case _GestionWorksSectEx.GestionMapStates.Open:
				if (ValidateOperation(false, false, true, true, true, true))
				{
					LoadWorkFromFile(jobItem, false, true);
				}
				break;
			case _GestionWorksSectEx.GestionMapStates.Inerte:
				if (workLoaded)
				{
					if (ValidateOperation(false, false, true, true, true, true))
					{
						LoadWorkFromFile(_BackInfoSect.BackInfoSect.FileToJob, false, false);
					}
				}
				else
				{
					// Choosing Current with no job loaded leaves nothing to reload, so the map
					// lists are cleared instead.
					ClearAllMapLists();
				}
				break;
		}
		_MapJob.MapJob.PointCurrentRelative = MessageCodes.Position;
		_Curvas.CurvaClass.PointCurrentRelative = MessageCodes.Position;
		_Curvas.CurvaClass.Grados = MessageCodes.Heading;
		if (rangeResult == _GestionWorksSectEx.GestionMapStates.Open)
		{
			infoFile.SetNameRange(rangeItem);
		}
		// An Open result loads the app map unreferenced and sets AppState.br, the flag the app
		// check in ValidateOperation reads. A Current result reloads the existing app map with GPS
		// reference only if one was already loaded. Any other result leaves the app map unchanged.
		if (appResult != _GestionWorksSectEx.GestionMapStates.Inerte)
		{
			if (appResult == _GestionWorksSectEx.GestionMapStates.Open && ValidateOperation(false, false, true, true, true, true))
			{
				_BackInfoSect.BackInfoSect.MapAppFile = appItem;
				_ShpApp.ShpApp.LoadListsFromFile(_BackInfoSect.BackInfoSect.MapAppFile, false, _Gps.Gps.PointReferenceGrade);
				AppState.br = true;
			}
		}
		else if (workLoadedForApp && ValidateOperation(false, false, true, true, true, true) && AppState.br)
		{
			_ShpApp.ShpApp.LoadListsFromFile(_BackInfoSect.BackInfoSect.MapAppFile, true, _Gps.Gps.PointReferenceGrade);
		}
		_BackInfoShpApp.BackInfoShpApp.GetInfoFromRegistry();
		backgroundKey.ImageBack0 = ButtonImages.GetNatural();
		// The GPS icon reflects whether the app map is drawn referenced to GPS after the loads
		// above.
		if (_ShpApp.ShpApp.ToReferenceToGps)
		{
			gpsIcon.Image = ButtonImages.IndeCentroPasada();
		}
		else
		{
			gpsIcon.Image = ButtonImages.IndeGpsAntena();
		}
		AppState.RefreshBackgroundPending = true;
		ResetSectionsState();
		SetSerialPortsOpen(true);
	}

	/// <summary>
	/// Starts an empty job: every layer creates its files under the same job name, infoFile is
	/// reset and saved, and the current dose preset is restored on its key.
	/// </summary>
	private void CreateNewWork(string fileName)
	{
		_MapJob.MapJob.Hectareas = 0f;
		// FileToJob must be set first, because every CreateNewWork call below reads it.
		_BackInfoSect.BackInfoSect.FileToJob = fileName;
		// The reference point is fixed before MapJob is created, since PointReferenceGrade is
		// passed into it.
		_Gps.Gps.SetPointReference();
		_MapJob.MapJob.CreateNewWork(_BackInfoSect.BackInfoSect.FileToJob, _Gps.Gps.PointReferenceGrade);
		_Curvas.CurvaClass.CreateNewWork(_BackInfoSect.BackInfoSect.FileToJob);
		_Banderas.Bandera.CreateNewWork(_BackInfoSect.BackInfoSect.FileToJob);
		// The job's Info.xml, in the folder Bandera made, takes its name out of NextFreeJobName's series.
		System.IO.File.WriteAllText(_BackInfoSect.BackInfoSect.PathWorksJob + "\\" + fileName + "\\Info.xml", "<Info>" + fileName + "</Info>");
		_Malla.Malla.CheckPoint(MessageCodes.Position, true);
		_MapCsv.MapCsv.CreateNewWork(_BackInfoSect.BackInfoSect.FileToJob);
		// Two fixed header lines are written to the job's CSV before any data rows.
		_MapCsv.MapCsv.AddLine(ResourceLookup.fv(-2042916820));
		_MapCsv.MapCsv.AddLine(ResourceLookup.fv(-2042916751));
		infoFile.ResetInfoMap();
		infoFile.ResetInfoRenlarel();
		infoFile.Save(_BackInfoSect.BackInfoSect.FileToJob);
		if (sectionControl.UEnableModulo)
		{
			SyncToModule();
			dosisKeyOne.KeyActive = false;
			dosisKeyTwo.KeyActive = false;
			dosisKeyThree.KeyActive = false;
			// Only presets 1 to 3 reactivate a key. Any other stored selection leaves all three
			// keys inactive and DosisManual as left by the reset.
			switch (_BackInfoSect.BackInfoSect.VariDosisManualKeySelected)
			{
				case 1:
					dosisKeyOne.TextKey = _BackInfoSect.BackInfoSect.VariDosisManual1.ToString(ResourceLookup.fv(-2042917743));
					infoFile.MainInfoRenlarel.LoteMap.DosisManual = _BackInfoSect.BackInfoSect.VariDosisManual1;
					dosisKeyOne.KeyActive = true;
					break;
				case 2:
					dosisKeyTwo.TextKey = _BackInfoSect.BackInfoSect.VariDosisManual2.ToString(ResourceLookup.fv(-2042917743));
					infoFile.MainInfoRenlarel.LoteMap.DosisManual = _BackInfoSect.BackInfoSect.VariDosisManual2;
					dosisKeyTwo.KeyActive = true;
					break;
				case 3:
					dosisKeyThree.TextKey = _BackInfoSect.BackInfoSect.VariDosisManual3.ToString(ResourceLookup.fv(-2042917743));
					infoFile.MainInfoRenlarel.LoteMap.DosisManual = _BackInfoSect.BackInfoSect.VariDosisManual3;
					dosisKeyThree.KeyActive = true;
					break;
			}
		}
		else if (masterFlowPort.EnableUseFlow)
		{
			masterFlowPort.UpdateResetApllied();
		}
		_MapJob.MapJob.ListPointsHead.Clear();
		// Sets the flag whose absence makes ValidateOperation report that no job is loaded.
		AppState.IsJobOpen = true;
		_VirtualAntenna.VirtualAntenna.ResetVirtualAntenna();
		RunFlags.fc = false;
	}

	/// <summary>
	/// Restores a saved job: map lists first, then the reference point and guide type, the curves
	/// and guide, infoFile, module or flow sync, and finally flags, grid and CSV.
	/// </summary>
	private void LoadWorkFromFile(string fileName, bool keepGuideType, bool syncModule)
	{
		_BackInfoSect.BackInfoSect.FileToJob = fileName;
		isReady = _MapJob.MapJob.LoadListsFromFileV1(_BackInfoSect.BackInfoSect.FileToJob);
		// The reference point comes from the job file, so later app-map loads use the job's
		// reference rather than the previous one.
		_Gps.Gps.PointReferenceGrade = _MapJob.MapJob.PointReference;
		// When keepGuideType is true, the screen's guide type overwrites the file header;
		// otherwise the header sets the screen's guide type. The callers shown pass false.
		if (keepGuideType)
		{
			_MapJob.MapJob.MainFileHeader.TypeGuie = (int)_BackInfoSect.BackInfoSect.TypeOfGuie;
		}
		else
		{
			_BackInfoSect.BackInfoSect.TypeOfGuie = (TypesPoint.TypeCuves)_MapJob.MapJob.MainFileHeader.TypeGuie;
		}
		_Curvas.CurvaClass.LoadListsFromFile(_BackInfoSect.BackInfoSect.FileToJob);
		_Curvas.CurvaClass.ModoGuia = _BackInfoSect.BackInfoSect.TypeOfGuie;
		// Only curve and line AB guide types load a guide; other types load none.
		switch (_BackInfoSect.BackInfoSect.TypeOfGuie)
		{
			case TypesPoint.TypeCuves.CreateAB_Curvy:
			case TypesPoint.TypeCuves.ParallelLine:
				_Curvas.CurvaClass.LoadCurveGuie();
				break;
			case TypesPoint.TypeCuves.CreateAB:
				_Curvas.CurvaClass.LoadLineGuie();
				break;
		}
		infoFile.GetFromFile(_BackInfoSect.BackInfoSect.FileToJob);
		// If the module is enabled but syncModule is false, the condition fails and the flow
		// branch below can still run when flow is in use.
		if (sectionControl.UEnableModulo && syncModule)
		{
			SyncToModule();
		}
		else if (masterFlowPort.EnableUseFlow)
		{
			masterFlowPort.UpdateInfoApllied(infoFile.MainInfoRenlarel.LoteMap.Fertilizante);
			masterFlowPort.UpdateLevelTank((uint)syncInfo.LevelTank);
		}
		_Gps.Gps.CorrectionAcum = infoFile.MainInfoRenlarel.Varios.CorrectionAcum;
		_Gps.Gps.PointSpeedEdgeDelta = infoFile.MainInfoRenlarel.Varios.PointSpeedEdgeDelta;
		// The stored value is multiplied by 10000 before SetHectares; 2.5 becomes 25000.
		_MapJob.MapJob.SetHectares(infoFile.MainInfoRenlarel.LoteMap.Hectareas * 10000f);
		_Banderas.Bandera.LoadFromFile1(_BackInfoSect.BackInfoSect.FileToJob);
		_Malla.Malla.CheckPoint(MessageCodes.Position, true);
		_MapCsv.MapCsv.OpenFile(_BackInfoSect.BackInfoSect.FileToJob);
		AppState.IsJobOpen = true;
		// When paused, simulator messages are replayed from the offset saved in the file header.
		if (isPaused)
		{
			ReplaySimulatorMessages(_MapJob.MapJob.MainFileHeader.OffsetSimulator);
		}
		_MapJob.MapJob.UpdateDiscriminate();
		// The map's head points are replaced by the curve layer's head points rather than appended
		// to.
		_MapJob.MapJob.ListPointsHead.Clear();
		_MapJob.MapJob.ListPointsHead.AddRange(_Curvas.CurvaClass.ListPointsHead.ToArray());
		// Marking the antenna invalid makes the antenna check in ValidateOperation fail until
		// something else sets it valid.
		_VirtualAntenna.VirtualAntenna.Status.IsValid = false;
		MarchaRController.Reset();
	}

	private void SyncToModule()
	{
		// The lot map is copied into InfoRenlarel first so that GetArrayRenlarelModule sends the current
		// values.
		infoFile.CopyLoteMapToInfoRenlarel();
		// The section control port is closed while the sync dialog runs. It is reopened only if it
		// was open before.
		bool portWasOpen = sectionControl.IsPortOpen();
		if (portWasOpen)
		{
			sectionControl.ClosePort();
		}
		_SyncArrayToModule.SyncArrayToModule sync = new _SyncArrayToModule.SyncArrayToModule(_BackInfoSect.BackInfoSect.PortModuleNumber, _BackInfoSect.BackInfoSect.PortModuleSpeed, _BackInfoSect.BackInfoSect.Idioma, ResourceLookup.fv(-2042916759), ResourceLookup.fv(-2042915950), infoFile.GetArrayRenlarelModule());
		sync.ShowDialog();
		sync.Close();
		if (portWasOpen)
		{
			sectionControl.OpenPort();
		}
	}

	/// <summary>
	/// Each skip flag disables one check, and a result of true means operation may continue. The
	/// capacity check cannot be skipped and runs on its own. The remaining checks form an else-if
	/// chain in a fixed order (session, GPS, work, comm, antenna, app), so only the first failure
	/// shows a message.
	/// </summary>
	private bool ValidateOperation(bool skipSession, bool skipGps, bool skipWork, bool skipComm, bool skipAntenna, bool skipApp)
	{
		bool valid = true;
		if (_MapJob.MapJob.LimitCapacityReached)
		{
			messageBox.MostrarOK(_BackInfoSect.BackInfoSect.Idioma, 20, 132);
			valid = false;
		}
		if (!session.PortAlive && !skipSession)
		{
			messageBox.MostrarOK(_BackInfoSect.BackInfoSect.Idioma, 20, 21);
			valid = false;
		}
		else if (!_Gps.Gps.IsSignAvailable && !skipGps)
		{
			messageBox.MostrarOK(_BackInfoSect.BackInfoSect.Idioma, 20, 22);
			valid = false;
		}
		else if (!AppState.IsJobOpen && !skipWork)
		{
			messageBox.MostrarOK(_BackInfoSect.BackInfoSect.Idioma, 16, 63);
			valid = false;
		}
		else if (sectionControl.StatusRs232.Fail && !skipComm && !_BackInfoSect.BackInfoSect.CommDisableMsnFail)
		{
			messageBox.MostrarOK(_BackInfoSect.BackInfoSect.Idioma, 217, 218);
			valid = false;
		}
		else if (!_VirtualAntenna.VirtualAntenna.Status.IsValid && !skipAntenna)
		{
			messageBox.MostrarOK(_BackInfoSect.BackInfoSect.Idioma, 16, 223);
			valid = false;
		}
		else if (!AppState.br && !skipApp)
		{
			messageBox.MostrarOK(_BackInfoSect.BackInfoSect.Idioma, 16, 228);
			valid = false;
		}
		return valid;
	}

	private void OnRateSelectorClick(object sender, EventArgs e)
	{
		// On item 0, the first click turns on display mode and later clicks rotate. On any other
		// item, a click leaves display mode and rotates.
		if (menuKeyFour.ItemIndex == 0)
		{
			if (!menuKeyFour.ModoDisplay)
			{
				menuKeyFour.ModoDisplay = true;
			}
			else
			{
				menuKeyFour.RotateItem();
			}
		}
		else
		{
			menuKeyFour.ModoDisplay = false;
			menuKeyFour.RotateItem();
		}
		UpdateDisplays(true);
	}

	private void EditManualDosis(object sender, EventArgs e)
	{
		// In manual speed mode the session, GPS and work checks are skipped. The comm, antenna and
		// app checks are always skipped here.
		if (ValidateOperation(_BackInfoSect.BackInfoSect.SpeedManualMode, _BackInfoSect.BackInfoSect.SpeedManualMode, _BackInfoSect.BackInfoSect.SpeedManualMode, true, true, true))
		{
			CMensajesFP.CEnterValue enterValue = new CMensajesFP.CEnterValue(ResourceLookup.fv(-2042915941), infoFile.MainInfoRenlarel.LoteMap.DosisManual.ToString());
			enterValue.ShowDialog();
			if (enterValue.Resu)
			{
				try
				{
					// The mode is switched to Manual before the value is parsed, so a rejected
					// value still leaves the mode at Manual.
					_BackInfoSect.BackInfoSect.VariModeConsigna = _BackInfoSect.ModeConsigna.Manual;
					infoFile.MainInfoRenlarel.LoteMap.DosisManual = Convert.ToSingle(enterValue.ResuValue);
					// In manual speed mode the new dose stays in memory and is not saved to the
					// job file.
					if (!_BackInfoSect.BackInfoSect.SpeedManualMode)
					{
						infoFile.Save(_BackInfoSect.BackInfoSect.FileToJob);
					}
				}
				catch
				{
					messageBox.MostrarOK(_BackInfoSect.BackInfoSect.Idioma, 6, 7);
				}
			}
			enterValue.Close();
			enterValue.Dispose();
		}
	}

	private void OnSpeedSelectorClick(object sender, EventArgs e)
	{
		if (frontKeyPad.ItemIndex == 0)
		{
			if (!frontKeyPad.ModoDisplay)
			{
				frontKeyPad.ModoDisplay = true;
			}
			else
			{
				frontKeyPad.RotateItem();
			}
		}
		else
		{
			frontKeyPad.ModoDisplay = false;
			frontKeyPad.RotateItem();
		}
		UpdateDisplays(true);
	}

	private void ToggleSpeedManual(object sender, EventArgs e)
	{
		// Manual speed turns on only when the function is enabled and the mode is currently off.
		// Every other case turns it off, with a message only if the function is enabled.
		if (_BackInfoSect.BackInfoSect.SpeedManualEnableFuntion && !_BackInfoSect.BackInfoSect.SpeedManualMode)
		{
			messageBox.MostrarOK(_BackInfoSect.BackInfoSect.Idioma, 58, 222);
			_BackInfoSect.BackInfoSect.SpeedManualMode = true;
			simpleKeySixteen.Visible = true;
			simpleKeySeventeen.Visible = true;
			frontKeyPad.SelectImage = true;
			simpleKeySixteen.BringToFront();
			simpleKeySeventeen.BringToFront();
			return;
		}
		if (_BackInfoSect.BackInfoSect.SpeedManualEnableFuntion)
		{
			messageBox.MostrarOK(_BackInfoSect.BackInfoSect.Idioma, 58, 221);
		}
		_BackInfoSect.BackInfoSect.SpeedManualMode = false;
		simpleKeySixteen.Visible = false;
		simpleKeySeventeen.Visible = false;
		frontKeyPad.SelectImage = false;
	}

	private void IncreaseSpeed(object sender, EventArgs e)
	{
		// Steps of 0.5 with no upper limit.
		_BackInfoSect.BackInfoSect.SpeedManualValue += 0.5f;
		UpdateDisplays(true);
	}

	private void DecreaseSpeed(object sender, EventArgs e)
	{
		// The guard keeps the value from going negative: 0.5 becomes 0, while 0.3 is left
		// unchanged.
		if (_BackInfoSect.BackInfoSect.SpeedManualValue >= 0.5f)
		{
			_BackInfoSect.BackInfoSect.SpeedManualValue -= 0.5f;
			UpdateDisplays(true);
		}
	}

	private void ShowConsignaPanel(object sender, EventArgs e)
	{
		// Only the session, GPS and app checks apply here; work, comm and antenna are skipped.
		if (ValidateOperation(false, false, true, true, true, false))
		{
			consignaPanel.Visible = true;
			consignaPanel.BringToFront();
		}
	}

	private void HideConsignaPanel(object sender, EventArgs e)
	{
		consignaPanel.Visible = false;
	}

	private void ToggleReferenceToGps(object sender, EventArgs e)
	{
		if (AppFlags.fh)
		{
			messageBox.MostrarOK(_BackInfoSect.BackInfoSect.Idioma, 225, 227);
			return;
		}
		// Turning the reference off needs no validation. Turning it on needs the session, GPS,
		// work and app checks. Either way the app map is reloaded with the new setting.
		if (_ShpApp.ShpApp.ToReferenceToGps)
		{
			_ShpApp.ShpApp.ToReferenceToGps = false;
			_ShpApp.ShpApp.LoadListsFromFile(_BackInfoSect.BackInfoSect.MapAppFile, false, _Gps.Gps.PointReferenceGrade);
		}
		else if (ValidateOperation(false, false, false, true, true, false))
		{
			_ShpApp.ShpApp.ToReferenceToGps = true;
			_ShpApp.ShpApp.LoadListsFromFile(_BackInfoSect.BackInfoSect.MapAppFile, true, _Gps.Gps.PointReferenceGrade);
		}
		// Set even when validation refused the change.
		AppState.RefreshBackgroundPending = true;
	}

	private void ZoomInReference(object sender, EventArgs e)
	{
		// Zoom works only in GPS-referenced mode, in steps of a factor of 1.3; 10 becomes 13, and
		// zooming out returns it to 10.
		if (_ShpApp.ShpApp.ToReferenceToGps)
		{
			_BackInfoSect.BackInfoSect.MapAppZoomGrf *= 1.3f;
			_ShpApp.ShpApp.ZoomGrf = _BackInfoSect.BackInfoSect.MapAppZoomGrf;
		}
	}

	private void ZoomOutReference(object sender, EventArgs e)
	{
		if (_ShpApp.ShpApp.ToReferenceToGps)
		{
			_BackInfoSect.BackInfoSect.MapAppZoomGrf /= 1.3f;
			_ShpApp.ShpApp.ZoomGrf = _BackInfoSect.BackInfoSect.MapAppZoomGrf;
		}
	}

	private void OnDosisKeyClick(object sender, EventArgs e)
	{
		string title = ResourceLookup.fv(-2042915941);
		dosisKeyOne.KeyActive = false;
		dosisKeyTwo.KeyActive = false;
		dosisKeyThree.KeyActive = false;
		// The key number comes from the sender's Tag, so only keys tagged 1 to 3 open the entry
		// dialog.
		int keyNumber = Convert.ToInt32(((_TeclaSimTxt.TeclaSimTxt)sender).Tag);
		float currentValue;
		switch (keyNumber)
		{
			case 1:
				currentValue = _BackInfoSect.BackInfoSect.VariDosisManual1;
				break;
			case 2:
				currentValue = _BackInfoSect.BackInfoSect.VariDosisManual2;
				break;
			case 3:
				currentValue = _BackInfoSect.BackInfoSect.VariDosisManual3;
				break;
			default:
				// An unknown tag leaves all keys inactive and only saves the settings.
				_BackInfoSect.BackInfoSect.SaveToRegistry();
				return;
		}
		CMensajesFP.CEnterValue enterValue = new CMensajesFP.CEnterValue(title, currentValue.ToString());
		enterValue.ShowDialog();
		if (enterValue.Resu)
		{
			try
			{
				// A value that fails to parse shows an error and leaves every stored preset and
				// key unchanged, with all keys inactive.
				float value = Convert.ToSingle(enterValue.ResuValue);
				switch (keyNumber)
				{
					case 1:
						_BackInfoSect.BackInfoSect.VariDosisManual1 = value;
						dosisKeyOne.TextKey = value.ToString(ResourceLookup.fv(-2042917743));
						infoFile.MainInfoRenlarel.LoteMap.DosisManual = value;
						_BackInfoSect.BackInfoSect.VariDosisManualKeySelected = 1;
						dosisKeyOne.KeyActive = true;
						break;
					case 2:
						_BackInfoSect.BackInfoSect.VariDosisManual2 = value;
						infoFile.MainInfoRenlarel.LoteMap.DosisManual = value;
						dosisKeyTwo.TextKey = value.ToString(ResourceLookup.fv(-2042917743));
						_BackInfoSect.BackInfoSect.VariDosisManualKeySelected = 2;
						dosisKeyTwo.KeyActive = true;
						break;
					case 3:
						_BackInfoSect.BackInfoSect.VariDosisManual3 = value;
						infoFile.MainInfoRenlarel.LoteMap.DosisManual = value;
						dosisKeyThree.TextKey = value.ToString(ResourceLookup.fv(-2042917743));
						_BackInfoSect.BackInfoSect.VariDosisManualKeySelected = 3;
						dosisKeyThree.KeyActive = true;
						break;
				}
			}
			catch
			{
				messageBox.MostrarOK(_BackInfoSect.BackInfoSect.Idioma, 6, 7);
			}
		}
		enterValue.Close();
		enterValue.Dispose();
		// The settings are saved whether or not the entry was accepted.
		_BackInfoSect.BackInfoSect.SaveToRegistry();
	}

	private void OnDosisKeyMouseDown(object sender, MouseEventArgs e)
	{
		// Pressing a preset key shows the keypad button for keypadTimeout ticks and selects that
		// preset by parsing the key's displayed text.
		keyPadButton.Visible = true;
		keypadTimeout = 5;
		dosisKeyOne.KeyActive = false;
		dosisKeyTwo.KeyActive = false;
		dosisKeyThree.KeyActive = false;
		switch (Convert.ToInt32(((_TeclaSimTxt.TeclaSimTxt)sender).Tag))
		{
			case 1:
				dosisKeyOne.KeyActive = true;
				_BackInfoSect.BackInfoSect.VariDosisManual1 = Convert.ToSingle(dosisKeyOne.TextKey);
				infoFile.MainInfoRenlarel.LoteMap.DosisManual = _BackInfoSect.BackInfoSect.VariDosisManual1;
				_BackInfoSect.BackInfoSect.VariDosisManualKeySelected = 1;
				break;
			case 2:
				dosisKeyTwo.KeyActive = true;
				_BackInfoSect.BackInfoSect.VariDosisManual2 = Convert.ToSingle(dosisKeyTwo.TextKey);
				infoFile.MainInfoRenlarel.LoteMap.DosisManual = _BackInfoSect.BackInfoSect.VariDosisManual2;
				_BackInfoSect.BackInfoSect.VariDosisManualKeySelected = 2;
				break;
			case 3:
				dosisKeyThree.KeyActive = true;
				_BackInfoSect.BackInfoSect.VariDosisManual3 = Convert.ToSingle(dosisKeyThree.TextKey);
				infoFile.MainInfoRenlarel.LoteMap.DosisManual = _BackInfoSect.BackInfoSect.VariDosisManual3;
				_BackInfoSect.BackInfoSect.VariDosisManualKeySelected = 3;
				break;
		}
		// The job file is saved only when validation passes and manual speed mode is off.
		if (ValidateOperation(_BackInfoSect.BackInfoSect.SpeedManualMode, _BackInfoSect.BackInfoSect.SpeedManualMode, _BackInfoSect.BackInfoSect.SpeedManualMode, true, true, true) && !_BackInfoSect.BackInfoSect.SpeedManualMode)
		{
			infoFile.Save(_BackInfoSect.BackInfoSect.FileToJob);
		}
	}

	/// <summary>
	/// Loads the settings struct matching the module firmware from the registry and returns its
	/// marshaled byte layout.
	/// </summary>
	public byte[] GetFirmwareBytes()
	{
		int num = 0;
		_BackInfoSectSyncro100Fi.BackInfoSectSyncro100Fi backInfoSectSyncro100Fi = default(_BackInfoSectSyncro100Fi.BackInfoSectSyncro100Fi);
		_BackInfoSectSyncro260Fi.BackInfoSectSyncro260Fi backInfoSectSyncro260Fi = default(_BackInfoSectSyncro260Fi.BackInfoSectSyncro260Fi);
		_BackInfoSectSyncro400Fi.BackInfoSectSyncro400Fi backInfoSectSyncro400Fi = default(_BackInfoSectSyncro400Fi.BackInfoSectSyncro400Fi);
		_BackInfoSect.BackInfoSect.FirmwareModulePulve firmwareModulePulve = _BackInfoSect.BackInfoSect.FirmwareModulePulve1;
		// Version400 and Version600 share one struct. Any other firmware leaves num at 0 and produces
		// an empty array.
		if (firmwareModulePulve != _BackInfoSect.BackInfoSect.FirmwareModulePulve.Version100)
		{
			if (firmwareModulePulve != _BackInfoSect.BackInfoSect.FirmwareModulePulve.Version260)
			{
				if (firmwareModulePulve == _BackInfoSect.BackInfoSect.FirmwareModulePulve.Version400 || firmwareModulePulve == _BackInfoSect.BackInfoSect.FirmwareModulePulve.Version600)
				{
					backInfoSectSyncro400Fi.GetInfoFromRegistry();
					num = Marshal.SizeOf((object)backInfoSectSyncro400Fi);
				}
			}
			else
			{
				backInfoSectSyncro260Fi.GetInfoFromRegistry();
				num = Marshal.SizeOf((object)backInfoSectSyncro260Fi);
			}
		}
		else
		{
			backInfoSectSyncro100Fi.GetInfoFromRegistry();
			num = Marshal.SizeOf((object)backInfoSectSyncro100Fi);
		}
		byte[] array = new byte[num];
		// The struct is marshaled into unmanaged memory and copied out byte by byte. The finally
		// block frees that memory even if marshaling throws.
		IntPtr intPtr = Marshal.AllocHGlobal(num);
		byte[] result;
		try
		{
			firmwareModulePulve = _BackInfoSect.BackInfoSect.FirmwareModulePulve1;
			if (firmwareModulePulve != _BackInfoSect.BackInfoSect.FirmwareModulePulve.Version100)
			{
				if (firmwareModulePulve != _BackInfoSect.BackInfoSect.FirmwareModulePulve.Version260)
				{
					if (firmwareModulePulve == _BackInfoSect.BackInfoSect.FirmwareModulePulve.Version400 || firmwareModulePulve == _BackInfoSect.BackInfoSect.FirmwareModulePulve.Version600)
					{
						Marshal.StructureToPtr((object)backInfoSectSyncro400Fi, intPtr, false);
					}
				}
				else
				{
					Marshal.StructureToPtr((object)backInfoSectSyncro260Fi, intPtr, false);
				}
			}
			else
			{
				Marshal.StructureToPtr((object)backInfoSectSyncro100Fi, intPtr, false);
			}
			Marshal.Copy(intPtr, array, 0, num);
			result = array;
		}
		finally
		{
			Marshal.FreeHGlobal(intPtr);
		}
		return result;
	}

	private void OnKeyPadMouseDown(object sender, MouseEventArgs e)
	{
		// The flag is held true only while the keypad is pressed, and every press restarts the
		// keypad button's timeout.
		AppState.SyncFlagOne = true;
		keyPadButton.Visible = true;
		keypadTimeout = 5;
	}

	private void OnKeyPadMouseUp(object sender, MouseEventArgs e)
	{
		AppState.SyncFlagOne = false;
	}

	private void OnSecondaryMouseDown(object sender, MouseEventArgs e)
	{
		AppState.SyncFlagTwo = true;
	}

	private void OnSecondaryMouseUp(object sender, MouseEventArgs e)
	{
		// The secondary flag is true only while pressed; the keypad button is shown on release.
		AppState.SyncFlagTwo = false;
		keyPadButton.Visible = true;
		keypadTimeout = 5;
	}

	private void OnExternStartEnabled(object sender, EventArgs e)
	{
		// A start is requested only while the stop flag is clear, and a stop only while it is set,
		// so each external signal acts in one state only.
		if (!AppFlags.LClFPAut && _BackInfoSect.BackInfoSect.PlayStop.ExternEnable)
		{
			AppState.AutoModePending = true;
		}
	}

	private void OnExternStopEnabled(object sender, EventArgs e)
	{
		if (AppFlags.LClFPAut && _BackInfoSect.BackInfoSect.PlayStop.ExternEnable)
		{
			ApplyManualStop();
		}
	}

	private void OnResetOverlay(object sender, EventArgs e)
	{
		UpdateValveState(false);
	}

	private void OnModeConsignaClick(object sender, MouseEventArgs e)
	{
		// Switching from Manual to Map needs the session, GPS and work checks. Switching back to
		// Manual is always allowed.
		if (_BackInfoSect.BackInfoSect.VariModeConsigna == _BackInfoSect.ModeConsigna.Manual)
		{
			if (ValidateOperation(false, false, false, true, true, true))
			{
				_BackInfoSect.BackInfoSect.VariModeConsigna = _BackInfoSect.ModeConsigna.Map;
				consignPanel.Visible = false;
			}
		}
		else
		{
			_BackInfoSect.BackInfoSect.VariModeConsigna = _BackInfoSect.ModeConsigna.Manual;
			// When the manual panel is enabled, consignPanel replaces consignaPanel on screen.
			if (_BackInfoSect.BackInfoSect.VariPanelConsignaManualEnable)
			{
				consignaPanel.Visible = false;
				consignPanel.Visible = true;
				consignPanel.BringToFront();
			}
		}
		// Set and the right panels hidden whatever the outcome of the switch.
		AppState.RefreshBackgroundPending = true;
		SetRightPanelsVisible(false);
	}

	private void ToggleButtonsVisibility(object sender, MouseEventArgs e)
	{
		// Each control flips on its own, so their visibilities stay in whatever relation they
		// already have.
		leftKey.Visible = !leftKey.Visible;
		leftKey.BringToFront();
		bottomKey.Visible = !bottomKey.Visible;
		bottomKey.BringToFront();
		flowIcon.Visible = !flowIcon.Visible;
		flowIcon.BringToFront();
	}

	private void OnResetConfirmClick(object sender, MouseEventArgs e)
	{
		// On yes, the job's info is reset and saved, then sent to the module or cleared on the
		// flow port. The right panels close either way.
		if (messageBox.MostrarSiNo(_BackInfoSect.BackInfoSect.Idioma, 25, 210))
		{
			infoFile.ResetInfoMap();
			infoFile.ResetInfoRenlarel();
			infoFile.Save(_BackInfoSect.BackInfoSect.FileToJob);
			if (sectionControl.UEnableModulo)
			{
				SyncToModule();
			}
			else if (masterFlowPort.EnableUseFlow)
			{
				masterFlowPort.UpdateResetApllied();
			}
		}
		SetRightPanelsVisible(false);
	}

	private void OnIdleClick(object sender, MouseEventArgs e)
	{
	}

	private void OnBzActivated(object sender, EventArgs e)
	{
		AppState.ValveIconPending = true;
	}

	private void OnCaActivated(object sender, EventArgs e)
	{
		AppState.SectionsModePending = true;
	}

	private void UpdateValveIcon()
	{
		// There are three icons: automatic with the module reporting automatic or a comm failure,
		// automatic with the module not reporting automatic, and manual.
		if (syncInfo.ValvuleRegModeWork1 == _SectClassAux.ValvuleRegModeWork.Pit)
		{
			if (sectionControl.InfoModule.ReguladoraAuto || sectionControl.StatusRs232.Fail)
			{
				flowPicture.Image = ButtonImages.dz();
			}
			else
			{
				flowPicture.Image = ButtonImages.ea();
			}
		}
		else
		{
			flowPicture.Image = ButtonImages.eb();
		}
	}

	private void UpdateSectionsIcon()
	{
		// Same three-way choice as the valve icon, but driven by the module's sections flag, with
		// no comm-failure case.
		if (syncInfo.SectionsModeWork1 == _SectClassAux.SectionsModeWork.Auto)
		{
			if (sectionControl.InfoModule.SectionsAuto)
			{
				sectionsIcon.Image = ButtonImages.ec();
			}
			else
			{
				sectionsIcon.Image = ButtonImages.ed();
			}
		}
		else
		{
			sectionsIcon.Image = ButtonImages.ee();
		}
	}

	private void OnValveModeClick(object sender, MouseEventArgs e)
	{
		if (syncInfo.ValvuleRegModeWork1 == _SectClassAux.ValvuleRegModeWork.Pit)
		{
			syncInfo.ValvuleRegModeWork1 = _SectClassAux.ValvuleRegModeWork.Manual;
		}
		else
		{
			syncInfo.ValvuleRegModeWork1 = _SectClassAux.ValvuleRegModeWork.Pit;
		}
		UpdateValveIcon();
		UpdateValveState(false);
		// Firmware 100 and 260 receive both valve and section modes. Firmware 400 and 600 receive
		// only the regulator mode. Any other firmware receives nothing.
		switch (_BackInfoSect.BackInfoSect.FirmwareModulePulve1)
		{
			case _BackInfoSect.BackInfoSect.FirmwareModulePulve.Version100:
			case _BackInfoSect.BackInfoSect.FirmwareModulePulve.Version260:
				sectionControl.SendMsnSetModesWork(syncInfo.ValvuleRegModeWork1, syncInfo.SectionsModeWork1);
				break;
			case _BackInfoSect.BackInfoSect.FirmwareModulePulve.Version400:
			case _BackInfoSect.BackInfoSect.FirmwareModulePulve.Version600:
				sectionControl.SendMsnSetModesWorkRegulator(syncInfo.ValvuleRegModeWork1);
				break;
		}
	}
}
