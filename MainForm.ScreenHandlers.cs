/*
 * Runs the main map screen: its handlers move section, flow-module, guidance, zoom, camera and job
 * state between the shared _BackInfoSect, syncInfo, _MapJob, _Gps and AppState objects, and they
 * persist settings to the registry. ResetSectionsState derives every section flag and panel from
 * the loaded settings, and UpdateSectionWidths copies section lengths to syncInfo and may
 * recompute AnchoLabor. OpenConfiguration closes the serial ports, saves, shows the dialog,
 * reloads and reapplies settings, then reopens the ports, in that order. GPS text arrives through
 * OnSerialDataReceived, which only buffers checksum-valid sentences into session under its lock.
 * The ReplaySimulator methods instead feed recorded lines from _Gps.Gps.StreamReaderSimulator
 * straight to the _Gps parsers.
 */
using System;
using System.IO.Ports;
using System.Threading;
using System.Windows.Forms;
using TypesPoint;
using _BackInfoSect;
using _SectClassAux;

public sealed partial class MainForm
	: Form
{
	/// <summary>
	/// Rebuilds all section, flow and antenna state from the current settings; it first clears
	/// every flag and hides every panel, so repeated calls after a configuration change never keep
	/// stale state.
	/// </summary>
	private void ResetSectionsState()
	{
		ConfigSettings.SecRgbNoPlay = false;
		ConfigSettings.SecRgbAutoActivate = false;
		ConfigSettings.SecRgbPlayLinesEnable = false;
		AppFlags.SecRgbAutoDeactivate = false;
		ConfigSettings.SecRgbMastersEnable = false;
		cutPanel.Visible = false;
		consignPanel.Visible = false;
		consignaPanel.Visible = false;
		sectionsIcon.Visible = false;
		flowPicture.Visible = false;
		sectionControl.UEnableModulo = false;
		sectionControl.UCountSections = 0;
		AppState.UseManualSections = false;
		_MapJob.MapJob.Setup.SectionsToUse = false;
		_MachinesFP.MachineFP.SectionsToUse = false;
		_MapJob.MapJob.ProcessSects.ModeAuto = false;
		sectionControl.UModeWork = syncInfo.SectionsModeWork1;
		// MapFull and MapSections both enable the module and the flow display, while Map leaves them
		// disabled.
		switch(_BackInfoSect.BackInfoSect.VariModeWorkSystem)
		{
			case ModeWorkSystem.MapFull:
				ConfigSettings.SecRgbNoPlay = true;
				sectionControl.UEnableModulo = true;
				break;
			case ModeWorkSystem.MapSections:
				ConfigSettings.SecRgbNoPlay = true;
				sectionControl.UEnableModulo = true;
				break;
			case ModeWorkSystem.Map:
				break;
		}
		// The cut and consign panels swap their Tag values depending on which one is shown, so any
		// code that reads the Tags sees the regulation mode.
		if(ConfigSettings.SecRgbNoPlay)
		{
			switch(syncInfo.ValvuleRegModeWork1)
			{
				case ValvuleRegModeWork.Manual:
					cutPanel.Visible = true;
					cutPanel.BringToFront();
					cutPanel.Tag = "Opt082";
					consignPanel.Tag = "Opt085";
					break;
				case ValvuleRegModeWork.Pit:
					switch(_BackInfoSect.BackInfoSect.VariModeConsigna)
					{
						case ModeConsigna.Manual:
							consignPanel.Visible = true;
							consignPanel.BringToFront();
							cutPanel.Tag = "Opt085";
							consignPanel.Tag = "Opt082";
							ConfigSettings.SecRgbAutoActivate = _BackInfoShpApp.BackInfoShpApp.SectionOffWithFlowEnable;
							break;
						case ModeConsigna.Map:
							// The consigna panel appears only when a positive dosifier is in use
							// and a job is open; otherwise no flow panel is shown, even though
							// flowPicture still becomes visible below.
							if(AppState.UseDosificadorPositivo && AppState.IsJobOpen)
							{
								consignaPanel.Visible = true;
								consignaPanel.BringToFront();
								ConfigSettings.SecRgbAutoActivate = _BackInfoShpApp.BackInfoShpApp.SectionOffWithFlowEnable;
							}
							break;
					}
					break;
			}
			flowPicture.Visible = true;
		}
		switch(syncInfo.SectionsModeWork1)
		{
			case SectionsModeWork.Virtual:
				ConfigSettings.SecRgbPlayLinesEnable = true;
				sectionControl.UCountSections = _BackInfoSect.BackInfoSect.SectionsCount;
				AppState.UseManualSections = true;
				_MapJob.MapJob.Setup.SectionsToUse = true;
				_MachinesFP.MachineFP.SectionsToUse = true;
				_MapJob.MapJob.ProcessSects.ModeAuto = true;
				AppFlags.SecRgbAutoDeactivate = true;
				// The special forced virtual mode shows Virtual to the rest of the job but drives
				// the module manually, with automatic processing turned off.
				if(_BackInfoSect.BackInfoSect.ForceSectionVirtualSpecial)
				{
					_MapJob.MapJob.ProcessSects.ModeAuto = false;
					sectionControl.UModeWork = SectionsModeWork.Manual;
					sectionControl.UpdateSetSectionsManual(_BackInfoSect.BackInfoSect.SectionsManualBack);
				}
				break;
			case SectionsModeWork.Manual:
				sectionControl.UCountSections = _BackInfoSect.BackInfoSect.SectionsCount;
				sectionControl.UpdateSetSectionsManual(_BackInfoSect.BackInfoSect.SectionsManualBack);
				sectionsIcon.Visible = true;
				AppState.UseManualSections = true;
				_MachinesFP.MachineFP.SectionsToUse = true;
				_MapJob.MapJob.Setup.SectionsToUse = true;
				sectionControl.UEnableModulo = true;
				break;
			case SectionsModeWork.Auto:
				// When bit 3 of ModesJob is clear, the module's own SectionsAuto capability
				// decides between Auto and Manual; when it is set, Auto is forced.
				if(!_FuncionesRS232.CFuncionesRS232.IsBitSet(syncInfo.ModesJob, 3))
				{
					if(sectionControl.InfoModule.SectionsAuto)
					{
						sectionControl.UModeWork = SectionsModeWork.Auto;
						ConfigSettings.SecRgbMastersEnable = true;
					}
					else
					{
						sectionControl.UModeWork = SectionsModeWork.Manual;
					}
				}
				else
				{
					sectionControl.UModeWork = SectionsModeWork.Auto;
					ConfigSettings.SecRgbMastersEnable = true;
				}
				sectionControl.UCountSections = _BackInfoSect.BackInfoSect.SectionsCount;
				sectionControl.UpdateSetSectionsManual(_BackInfoSect.BackInfoSect.SectionsManualBack);
				AppState.UseManualSections = true;
				_MapJob.MapJob.Setup.SectionsToUse = true;
				_MapJob.MapJob.ProcessSects.ModeAuto = true;
				_MachinesFP.MachineFP.SectionsToUse = true;
				sectionsIcon.Visible = true;
				AppFlags.SecRgbAutoDeactivate = true;
				sectionControl.UEnableModulo = true;
				break;
			case SectionsModeWork.NoUse:
				break;
		}
		ConfigSettings.UseVirtualAntenna = false;
		// The virtual antenna is used only when the absolute Y antenna offset is more than 0.1;
		// for example, -0.05 gives 0.05 and leaves it off.
		float wf_y = (float)Math.Abs(_BackInfoSect.BackInfoSect.OffsetAntenaY);
		if(wf_y > 0.1F)
		{
			ConfigSettings.UseVirtualAntenna = true;
		}
		_MapJob.MapJob.Setup.ToUseVirtualAntenna = ConfigSettings.UseVirtualAntenna;
		// VisualOfSectionInactive ends up true only with a virtual antenna and when the two
		// MarchaR modes are not both Permanent.
		ConfigSettings.VisualOfSectionInactive = true;
		if(!ConfigSettings.UseVirtualAntenna)
		{
			ConfigSettings.VisualOfSectionInactive = false;
		}
		if(_BackInfoSect.BackInfoSect.MarchaR.MarchaRModeHeadland1 == _BackInfoSect.BackInfoSect.MarchaRModeHeadland.Permanent &&
			_BackInfoSect.BackInfoSect.MarchaR.MarchaRModeNormal1 == _BackInfoSect.BackInfoSect.MarchaRModeNormal.Permanent)
		{
			ConfigSettings.VisualOfSectionInactive = false;
		}
		// The port is configured here, before SetSerialPortsOpen(true) calls OpenPort, and only
		// when some branch above enabled the module.
		if(sectionControl.UEnableModulo)
		{
			sectionControl.PortConfig(_BackInfoSect.BackInfoSect.PortModuleNumber,
			                          _BackInfoSect.BackInfoSect.PortModuleSpeed);
		}
		// These final checks override the earlier AutoDeactivate assignments, so their order after
		// the switch matters.
		if(!_BackInfoSect.BackInfoSect.PlayStop.PlayToOffWithSections)
		{
			AppFlags.SecRgbAutoDeactivate = false;
		}
		if(syncInfo.SectionsModeWork1 == SectionsModeWork.Virtual &&
			_BackInfoSect.BackInfoSect.ForceSectionVirtualSpecial)
		{
			AppFlags.SecRgbAutoDeactivate = false;
		}
	}
	
	/// <summary>
	/// Copies section lengths into the syncInfo fields, scaled by 100 and truncated (1.5 becomes
	/// 150), so each length must stay below 655.36 to fit in a ushort. SectionsLength must have at
	/// least seven entries, and the eighth slot is always zero.
	/// </summary>
	private void UpdateSectionWidths()
	{
		bool wf_useSecciones = false;
		syncInfo.AnchoLaborSect0 = (ushort)(_BackInfoSect.BackInfoSect.SectionsLength[0]*100F);
		syncInfo.AnchoLaborSect1 = (ushort)(_BackInfoSect.BackInfoSect.SectionsLength[1]*100F);
		syncInfo.AnchoLaborSect2 = (ushort)(_BackInfoSect.BackInfoSect.SectionsLength[2]*100F);
		syncInfo.AnchoLaborSect3 = (ushort)(_BackInfoSect.BackInfoSect.SectionsLength[3]*100F);
		syncInfo.AnchoLaborSect4 = (ushort)(_BackInfoSect.BackInfoSect.SectionsLength[4]*100F);
		syncInfo.AnchoLaborSect5 = (ushort)(_BackInfoSect.BackInfoSect.SectionsLength[5]*100F);
		syncInfo.AnchoLaborSect6 = (ushort)(_BackInfoSect.BackInfoSect.SectionsLength[6]*100F);
		syncInfo.AnchoLaborSect7 = 0;
		// Only Virtual, Manual and Auto use sections; in the other modes AnchoLabor keeps its
		// previous value.
		switch(sectionControl.UModeWork)
		{
			case SectionsModeWork.Virtual:
				wf_useSecciones = true;
				break;
			case SectionsModeWork.Manual:
				wf_useSecciones = true;
				break;
			case SectionsModeWork.Auto:
				wf_useSecciones = true;
				break;
			case SectionsModeWork.NoUse:
				break;
			case SectionsModeWork.TestOnOff:
				break;
			case SectionsModeWork.Test3State:
				break;
		}
		if(wf_useSecciones)
		{
			// AnchoLabor becomes the sum of the first SectionsCount lengths; for example, 3
			// sections of 2.0, 2.0 and 1.5 give 5.5, and a count of 0 gives 0.
			_BackInfoSect.BackInfoSect.AnchoLabor = 0.0;
			for(int wf_a1 = 0; wf_a1 < _BackInfoSect.BackInfoSect.SectionsCount; wf_a1++)
			{
				_BackInfoSect.BackInfoSect.AnchoLabor += _BackInfoSect.BackInfoSect.SectionsLength[wf_a1];
			}
		}
	}
	
	private void ToggleDisplayMode(object sender, EventArgs e)
	{
		guideDisplay.ModoDisplay = !guideDisplay.ModoDisplay;
	}
	
	/// <summary>
	/// When the display is on item 0, the first press switches into ModoDisplay and later presses
	/// rotate; on any other item it leaves ModoDisplay and rotates. UpdateDisplays(true) then
	/// repaints.
	/// </summary>
	private void OnFirstItemClick(object sender, EventArgs e)
	{
		if(areaTankDisplay.ItemIndex == 0)
		{
			if(!areaTankDisplay.ModoDisplay)
			{
				areaTankDisplay.ModoDisplay = true;
			}
			else
			{
				areaTankDisplay.RotateItem();
			}
		}
		else
		{
			areaTankDisplay.ModoDisplay = false;
			areaTankDisplay.RotateItem();
		}
		UpdateDisplays(true);
	}
	
	/// <summary>
	/// Same two-stage press logic as OnFirstItemClick, applied to menuKeyThree.
	/// </summary>
	private void OnSecondItemClick(object sender, EventArgs e)
	{
		if(menuKeyThree.ItemIndex == 0)
		{
			if(!menuKeyThree.ModoDisplay)
			{
				menuKeyThree.ModoDisplay = true;
			}
			else
			{
				menuKeyThree.RotateItem();
			}
		}
		else
		{
			menuKeyThree.ModoDisplay = false;
			menuKeyThree.RotateItem();
		}
		UpdateDisplays(true);
	}
	
	private void SetRightPanelsVisible(bool visible)
	{
		leftKey.Visible = visible;
		bottomKey.Visible = visible;
		flowIcon.Visible = visible;
	}
	
	/// <summary>
	/// The visibility of cameraKey serves as the toggle state: when visible, all side keys hide and
	/// the plain image is shown; otherwise they appear with the dark image.
	/// </summary>
	private void ToggleBackImage(object sender, EventArgs e)
	{
		if(cameraKey.Visible)
		{
			HideSideKeys();
			backgroundKey.ImageBack0 = ButtonImages.GetNatural();
			return;
		}
		ShowSideKeys();
		backgroundKey.ImageBack0 = ButtonImages.GetNaturalNegro();
	}
	
	private void HideSideKeys()
	{
		simpleKeyOne.Visible = false;
		sideKey.Visible = false;
		cameraKey.Visible = false;
		leftKey.Visible = false;
		bottomKey.Visible = false;
		flowIcon.Visible = false;
		rightKey.Visible = false;
	}
	
	/// <summary>
	/// BringToFront keeps each shown key above the map and the panels drawn over it; leftKey,
	/// bottomKey and flowIcon are not shown here.
	/// </summary>
	private void ShowSideKeys()
	{
		simpleKeyOne.Visible = true;
		simpleKeyOne.BringToFront();
		sideKey.Visible = true;
		sideKey.BringToFront();
		cameraKey.Visible = true;
		cameraKey.BringToFront();
		rightKey.Visible = true;
		rightKey.BringToFront();
	}
	
	private void ClearAllMapLists()
	{
		_MapJob.MapJob.ClearAllLists();
		_Curvas.CurvaClass.ClearAllList();
		_Banderas.Bandera.ClearListBanderas();
	}
	
	/// <summary>
	/// Returns the first name in the series _Works000, _Works001, and so on, whose folder under
	/// PathWorksJob has no Info.xml; past 999 the format widens to four digits.
	/// </summary>
	private string NextFreeJobName()
	{
		string wf_s = "_Works000";
		bool wf_b = true;
		int wf_i = 0;
		while(wf_b)
		{
			wf_s = "_Works" + wf_i.ToString("000");
			if(!System.IO.File.Exists(_BackInfoSect.BackInfoSect.PathWorksJob + "\\" + wf_s + "\\Info.xml"))
			{
				break;
			}
			wf_i ++;
		}
		return (wf_s);
	}
	
	#region Eventos Texto
	private void ToggleGpsReference(object sender, EventArgs e)
	{
		// Flips the persisted flag and mirrors it into MapJob so both stay equal.
		_BackInfoSect.BackInfoSect.ShpJobToReferenceToGps = !_BackInfoSect.BackInfoSect.ShpJobToReferenceToGps;
		_MapJob.MapJob.ToReferenceToGps = _BackInfoSect.BackInfoSect.ShpJobToReferenceToGps;
	}
	
	/// <summary>
	/// Saves the open job's lists and the GPS correction values into the info file, then saves all
	/// three settings stores; the session closes only if the user answers yes, and the saves happen
	/// either way.
	/// </summary>
	private void SaveAndExit(object sender, EventArgs e)
	{
		if(AppState.IsJobOpen)
		{
			_MapJob.MapJob.SaveListsToFileV1(true);
			infoFile.MainInfoRenlarel.Varios.CorrectionAcum = _Gps.Gps.CorrectionAcum;
			infoFile.MainInfoRenlarel.Varios.PointSpeedEdgeDelta = _Gps.Gps.PointSpeedEdgeDelta;
			infoFile.Save(_BackInfoSect.BackInfoSect.FileToJob);
		}
		_BackInfoSect.BackInfoSect.SaveToRegistry();
		syncInfo.SaveToRegistry();
		_BackInfoShpApp.BackInfoShpApp.SaveToRegistry();
		if(messageBox.MostrarSiNo(_BackInfoSect.BackInfoSect.Idioma, 58, 8))
		{
			CloseMainSession();
			this.Close();
		}
	}
	
	private void SaveFlagAndFile(object sender, EventArgs e)
	{
		// The flag is added and written to the job file only when ValidateOperation passes.
		if(ValidateOperation(false, false, false, true, !ConfigSettings.UseVirtualAntenna, true))
		{
			_Banderas.Bandera.SumarBandera(MessageCodes.Position);
			_Banderas.Bandera.SaveToFile1(_BackInfoSect.BackInfoSect.FileToJob);
		}
	}
	
	private void SetSimulatorContinue(object sender, EventArgs e)
	{
		_BackInfoSect.BackInfoSect.SimulatorContinue = simulatorContinueBox.Checked;
	}
	
	private void SetSimulatorAutoRef(object sender, EventArgs e)
	{
		// Sets the live GPS value first and then copies it into the persisted settings.
		_Gps.Gps.SimulatorAutoRef = simulatorAutoRefBox.Checked;
		_BackInfoSect.BackInfoSect.SimulatorAutoRef = _Gps.Gps.SimulatorAutoRef;
	}
	
	private void HideOverlayPanel(object sender, EventArgs e)
	{
		autoHidePanel.Visible = false;
	}
	#endregion
	
	#region Eventos Icono Tablero
	/// <summary>
	/// Hides the cancel key, sets the guide key image from the current guide type and abandons any
	/// half-captured curve.
	/// </summary>
	private void CancelGuideCurve(object sender, EventArgs e)
	{
		guideCurveKey.Visible = false;
		switch(_BackInfoSect.BackInfoSect.TypeOfGuie)
		{
			case TypeCuves.CreateAB_Curvy:
				guideKey.ImageBack0 = ButtonImages.GetLineal();
				break;
			case TypeCuves.ParallelLine:
				guideKey.ImageBack0 = ButtonImages.GetSinus2();
				break;
			case TypeCuves.CreateAB:
				guideKey.ImageBack0 = ButtonImages.GetSinus1();
				break;
		}
		_Curvas.CurvaClass.CancelProcessLoadCurve();
	}
	
	private void OnTopLeftMouseClick(object sender, MouseEventArgs e)
	{
		// Acts only on clicks inside the 20 by 20 area where 20 < X < 40 and 0 < Y < 20. Unlike
		// SaveAndExit, it does not save BackInfoShpApp, and it clears closeRequested before
		// closing.
		if(e.X > 20 && e.X < 40 && e.Y > 0 && e.Y < 20)
		{
			if(AppState.IsJobOpen)
			{
				_MapJob.MapJob.SaveListsToFileV1(true);
				infoFile.MainInfoRenlarel.Varios.CorrectionAcum = _Gps.Gps.CorrectionAcum;
				infoFile.MainInfoRenlarel.Varios.PointSpeedEdgeDelta = _Gps.Gps.PointSpeedEdgeDelta;
				infoFile.Save(_BackInfoSect.BackInfoSect.FileToJob);
			}
			_BackInfoSect.BackInfoSect.SaveToRegistry();
			syncInfo.SaveToRegistry();
			if(messageBox.MostrarSiNo(_BackInfoSect.BackInfoSect.Idioma, 58, 8))
			{
				CloseMainSession();
				closeRequested = false;
				this.Close();
			}
		}
	}
	
	private void OnPlaceholderClick(object sender, EventArgs e)
	{
	}
	
	private void OpenCamera(object sender, EventArgs e)
	{
		try
		{
			// The camera executable path is PathRunApplication joined with a resource string; a
			// missing file and any exception each show a different message.
			if(System.IO.File.Exists(_BackInfoSect.BackInfoSect.PathRunApplication + ResourceLookup.GetString(-2042916622)))
			{
				cameraBar.CamaraOpen(_BackInfoSect.BackInfoSect.PathRunApplication + ResourceLookup.GetString(-2042916622));
				cameraOpened = true;
				cameraPanel.Visible = true;
			}
			else
			{
				messageBox.MostrarOK(_BackInfoSect.BackInfoSect.Idioma, 59, 54);
			}
		}
		catch
		{
			messageBox.MostrarOK(_BackInfoSect.BackInfoSect.Idioma, 69, 70);
		}
	}
	
	/// <summary>
	/// Works as a two-press capture: the first press records point 1 or A and shows the cancel key,
	/// and the second records point 2 or B and hides it. Which one is taken depends on
	/// IsProcessCurve or IsProcessLine.
	/// </summary>
	private void ProcessGuideCurve(object sender, EventArgs e)
	{
		if(ValidateOperation(false, false, false, !sectionControl.UEnableModulo, !ConfigSettings.UseVirtualAntenna, true))
		{
			switch(_BackInfoSect.BackInfoSect.TypeOfGuie)
			{
				case TypeCuves.CreateAB_Curvy:
				case TypeCuves.ParallelLine:
					if(!_Curvas.CurvaClass.IsProcessCurve)
					{
						guideCurveKey.Visible = true;
						_Curvas.CurvaClass.ProcessTypePoint(MessageCodes.Position, TypePointCuves.StartCurve, TypeReferToGenerateCurve.REFER_IS_DEL_FULL_WITTH);
						//Generar el punto 1
					}
					else
					{
						guideCurveKey.Visible = false;
						_Curvas.CurvaClass.ProcessTypePoint(MessageCodes.Position, TypePointCuves.EndCurve, TypeReferToGenerateCurve.REFER_IS_DEL_FULL_WITTH);
						//Toma el punto 2
					}
					break;
				case TypeCuves.CreateAB:
					if(!_Curvas.CurvaClass.IsProcessLine)
					{
						guideCurveKey.Visible = true;
						_Curvas.CurvaClass.ProcessTypePoint(MessageCodes.Position, TypePointCuves.StartLine, TypeReferToGenerateCurve.REFER_IS_DEL_FULL_WITTH);
						//toma el punto A
					}
					else
					{
						_Curvas.CurvaClass.ProcessTypePoint(MessageCodes.Position, TypePointCuves.EndLine, TypeReferToGenerateCurve.REFER_IS_DEL_FULL_WITTH);
						guideCurveKey.Visible = false;
						//Toma el Punto B
					}
					break;
			}
			// The header guide type is updated only on a valid press, but the main panel is
			// flagged for refresh every time.
			_MapJob.MapJob.MainFileHeader.TypeGuie = (int)_BackInfoSect.BackInfoSect.TypeOfGuie;
		}
		AppState.RefreshMainPanel = true;
	}
	
	private void ZoomOut(object sender, EventArgs e)
	{
		// In the perimeter view, zooming out multiplies ZoomPerimetro by 1.3 with no bound, the
		// inverse of how the map Zoom moves.
		if(perimeterArea.Visible)
		{
			_BackInfoSect.BackInfoSect.ZoomPerimetro *= 1.30;
			perimeterArea.ZoomGeneral = _BackInfoSect.BackInfoSect.ZoomPerimetro;
		}
		else
		{
			// Zoom drops by a factor of 1.3 and, once it falls under 46, jumps to 46.8; for
			// example, 60 gives 46.15, and the next press gives 35.5, which becomes 46.8.
			_BackInfoSect.BackInfoSect.Zoom /= 1.30;
			if(_BackInfoSect.BackInfoSect.Zoom < 46)
			{
				_BackInfoSect.BackInfoSect.Zoom = 46.8;
			}
			// Map scale is AnchoLabor / 20 × Zoom; for example, a width of 10 and a Zoom of 60
			// give 30.
			mapZoomScale = (float)((_BackInfoSect.BackInfoSect.AnchoLabor/20.0)*_BackInfoSect.BackInfoSect.Zoom);
			_MapJob.MapJob.ZoomGeneral = mapZoomScale;
		}
	}
	
	private void ZoomIn(object sender, EventArgs e)
	{
		if(perimeterArea.Visible)
		{
			_BackInfoSect.BackInfoSect.ZoomPerimetro /= 1.30;
			perimeterArea.ZoomGeneral = _BackInfoSect.BackInfoSect.ZoomPerimetro;
		}
		else
		{
			// Zoom grows by a factor of 1.3, capped at 80; for example, 60 gives 78, and the next
			// press gives 101.4, which becomes 80.
			_BackInfoSect.BackInfoSect.Zoom *= 1.30;
			if(_BackInfoSect.BackInfoSect.Zoom > 80)
			{
				_BackInfoSect.BackInfoSect.Zoom = 80;
			}
			mapZoomScale = (float)((_BackInfoSect.BackInfoSect.AnchoLabor/20.0)*_BackInfoSect.BackInfoSect.Zoom);
			_MapJob.MapJob.ZoomGeneral = mapZoomScale;
		}
	}
	
	/// <summary>
	/// Reads a file from DriveSD one byte at a time, turning each byte directly into one char with
	/// no multi-byte decoding, and returns the fixed string "Opt085" on any failure.
	/// </summary>
	private string ReadSdFile(string _fileToRead)
	{
		string wf_stream = string.Empty;
		try
		{
			using(System.IO.BinaryReader wf_br = new System.IO.BinaryReader(System.IO.File.OpenRead(_BackInfoSect.BackInfoSect.DriveSD + "\\" + _fileToRead)))
			{
				while(wf_br.BaseStream.Position < wf_br.BaseStream.Length)
				{
					byte wf_b = wf_br.ReadByte();
					wf_stream += (char)wf_b;
				}
				wf_br.Close();
				return wf_stream;
			}
		}
		catch
		{
			return ("Opt085");
		}
	}

	#endregion

	#region Eventos btnMSlave
	/// <summary>
	/// Allowed only while not mapping. Ports close first so the dialog can use them, and settings
	/// are saved so the dialog reads current values. Afterwards settings are reloaded, sections and
	/// configuration are reapplied, the open job is reloaded or the lists are cleared, and the
	/// ports reopen.
	/// </summary>
	private void OpenConfiguration(object sender, EventArgs e)
	{
		if(!AppFlags.LClFPAut)
		{
			SetSerialPortsOpen(false);
			_BackInfoSect.BackInfoSect.SaveToRegistry();
			syncInfo.SaveToRegistry();
			_OtherConfigurationsSect.ConfigurationMain wf_ocmain = new _OtherConfigurationsSect.ConfigurationMain();
			wf_ocmain.ShowDialog();
			wf_ocmain.Close();
			_BackInfoSect.BackInfoSect.GetInfoFromRegistry();
			syncInfo.GetInfoFromRegistry();
			ResetSectionsState();
			ApplyConfiguration();
			if(AppState.IsJobOpen)
			{
				LoadWorkFromFile(_BackInfoSect.BackInfoSect.FileToJob, false, false);
			}
			else
			{
				ClearAllMapLists();
			}
			SetSerialPortsOpen(true);
			return;
		}
		messageBox.MostrarOK(_BackInfoSect.BackInfoSect.Idioma, 16, 59);
	}
	
	private void OnBlankEvent(object sender, EventArgs e)
	{
	}
	
	/// <summary>
	/// Opens or closes every serial link and sets refreshTimer to match. Each port has its own try,
	/// so a failure on one shows its own message and does not stop the others.
	/// </summary>
	private void SetSerialPortsOpen(bool dataPort)
	{
		refreshTimer.Enabled = dataPort;
		if(dataPort)
		{
			try
			{
				// Makes up to 10 open attempts and discards stale input after each successful
				// open; an exception ends the attempts at once.
				for(int i = 0; i < 10; i++)
				{
					if(!antennaPort.IsOpen)
					{
						antennaPort.Open();
						antennaPort.DiscardInBuffer();
					}
					if(antennaPort.IsOpen)
					{
						break;
					}
				}
			}
			catch
			{
				messageBox.MostrarOK(_BackInfoSect.BackInfoSect.Idioma, 36, 37);
			}
			try
			{
				if(sectionControl.UEnableModulo)
				{
					sectionControl.OpenPort();
				}
			}
			catch
			{
				messageBox.MostrarOK(_BackInfoSect.BackInfoSect.Idioma, 149, 37);
			}
			try
			{
				if(masterFlowPort.EnableModulo)
				{
					masterFlowPort.serialPort1.Open();
				}
			}
			catch
			{
				messageBox.MostrarOK(_BackInfoSect.BackInfoSect.Idioma, 409, 37);
			}
			try
			{
				if(_SwicherRs232Com.SwicherRs232Com.EnableModulo)
				{
					switcherPort.serialPort1.Open();
				}
			}
			catch
			{
				messageBox.MostrarOK(_BackInfoSect.BackInfoSect.Idioma, 408, 37);
			}
		}
		else
		{
			try
			{
				if(antennaPort.IsOpen)
				{
					antennaPort.DiscardInBuffer();
					antennaPort.Close();
				}
			}
			catch
			{
				messageBox.MostrarOK(_BackInfoSect.BackInfoSect.Idioma, 36, 150);
			}
			try
			{
				if(sectionControl.UEnableModulo)
				{
					sectionControl.ClosePort();
				}
			}
			catch
			{
				messageBox.MostrarOK(_BackInfoSect.BackInfoSect.Idioma, 149, 37);
			}
			try
			{
				if(masterFlowPort.EnableModulo)
				{
					masterFlowPort.serialPort1.Close();
				}
			}
			catch
			{
				messageBox.MostrarOK(_BackInfoSect.BackInfoSect.Idioma, 409, 37);
			}
			try
			{
				if(_SwicherRs232Com.SwicherRs232Com.EnableModulo)
				{
					switcherPort.serialPort1.Close();
				}
			}
			catch
			{
				messageBox.MostrarOK(_BackInfoSect.BackInfoSect.Idioma, 408, 37);
			}
		}
	}
	
	private void ShowCamera(object sender, EventArgs e)
	{
		cameraBar.CamaraShow();
	}
	
	#endregion
	
	
	#region Eventos Especiales
	/// <summary>
	/// Hides the camera when it is showing; otherwise shows a message instead.
	/// </summary>
	private void HideCamera(object sender, EventArgs e)
	{
		if(cameraBar.IsCamaraVisible())
		{
			cameraBar.CamaraHide();
			return;
		}
		messageBox.MostrarOK(_BackInfoSect.BackInfoSect.Idioma, 69, 73);
	}
	
	private void CloseCamera(object sender, EventArgs e)
	{
		cameraBar.CamaraClose();
		cameraPanel.Visible = false;
	}
	
	#endregion
	
	#region Eventos
	private void LoadMapFile(object sender, EventArgs e)
	{
		// isReady records whether the job lists loaded from FileToJob.
		isReady = _MapJob.MapJob.LoadListsFromFileV1(_BackInfoSect.BackInfoSect.FileToJob);
	}
	
	/// <summary>
	/// Closes the map and zeroes the area, speed, fertilizer and time totals, syncs them to the
	/// section module when it is enabled, and then stops mapping.
	/// </summary>
	private void ResetMapJob(object sender, EventArgs e)
	{
		_MapJob.MapJob.CloseMap();
		_MapJob.MapJob.Hectareas = 0.0F;
		infoFile.MainInfoRenlarel.LoteMap.Hectareas = 0.0F;
		infoFile.MainInfoRenlarel.LoteMap.SpeedMaxima = 0.0F;
		infoFile.MainInfoRenlarel.LoteMap.Fertilizante = 0.0f;
		infoFile.MainInfoRenlarel.LoteMap.Tiempo = 0.0f;
		if(sectionControl.UEnableModulo)
		{
			SyncToModule();
		}
		_MapJob.MapJob.PlayMapeo = false;
		AppFlags.IsMapeando = false;
		AppFlags.LClFPAut = false;
		AppState.RefreshMainPanel = true;
	}
	
	private void SaveMapLists(object sender, EventArgs e)
	{
		_MapJob.MapJob.SaveListsToFileV1(true);
	}
	
	private void MaximizeAndShowCamera(object sender, EventArgs e)
	{
		this.WindowState = FormWindowState.Maximized;
		cameraBar.Show();
	}
	#endregion
	
	#region Funciones de Eventos
	/// <summary>
	/// Stops mapping and saves settings. Only when a job is open does it mark it closed, drop the
	/// GPS reference and save the info file. It always clears the map lists, hides the side keys
	/// and resets MarchaRController.
	/// </summary>
	private void CloseMainSession()
	{
		AppFlags.IsMapeando = false;
		AppFlags.LClFPAut = false;
		_BackInfoSect.BackInfoSect.SaveToRegistry();
		syncInfo.SaveToRegistry();
		if(AppState.IsJobOpen)
		{
			AppState.IsJobOpen = false;
			_Gps.Gps.ReferenceActive = false;
			_MapJob.MapJob.CloseMap();
			infoFile.MainInfoRenlarel.Varios.CorrectionAcum = _Gps.Gps.CorrectionAcum;
			infoFile.MainInfoRenlarel.Varios.PointSpeedEdgeDelta = _Gps.Gps.PointSpeedEdgeDelta;
			infoFile.Save(_BackInfoSect.BackInfoSect.FileToJob);
		}
		ClearAllMapLists();
		HideSideKeys();
		backgroundKey.ImageBack0 = ButtonImages.GetNatural();
		AppState.RefreshMainPanel = true;
		MarchaRController.Reset();
	}
	
	/// <summary>
	/// The empty override skips the default background fill, so this form paints no background of
	/// its own.
	/// </summary>
	protected override void OnPaintBackground(PaintEventArgs e)
	{
	}
	
	/// <summary>
	/// Turns a scalar correction into an offset perpendicular to the current guide, using the A→B
	/// angle plus π/2 with x = c·sin and y = c·cos. For example, an angle of 0 gives (c, 0). Lines
	/// use the CurvaClass points, and sinusoidal curves use the Gps guide points; other types leave
	/// Correction unchanged.
	/// </summary>
	private void UpdateCorrection(float correction)
	{
		if(_BackInfoSect.BackInfoSect.TypeOfGuie == TypeCuves.CreateAB)
		{
			double wf_angle = _GarnoRa.GeometryGua.GetRadianFromTwoPoint(_Curvas.CurvaClass.GetPointA(), _Curvas.CurvaClass.GetPointB()) + Math.PI / 2.0;
			float wf_x = (float)(correction * Math.Sin(wf_angle));
			float wf_y = (float)(correction * Math.Cos(wf_angle));
			_Gps.Gps.Correction = new CPointF(wf_x, wf_y);
			return;
		}
		if(_BackInfoSect.BackInfoSect.TypeOfGuie == TypeCuves.CreateAB_Curvy || _BackInfoSect.BackInfoSect.TypeOfGuie == TypeCuves.ParallelLine)
		{
			double wf_angle = _GarnoRa.GeometryGua.GetRadianFromTwoPoint(_Gps.Gps.GuiePointA, _Gps.Gps.GuiePointB) + Math.PI / 2.0;
			float wf_x = (float)(correction * Math.Sin(wf_angle));
			float wf_y = (float)(correction * Math.Cos(wf_angle));
			_Gps.Gps.Correction = new CPointF(wf_x, wf_y);
		}
	}
	#endregion
	
	#region GPS
	/// <summary>
	/// Runs when the serial port has data. It appends the bytes to serialLineBuffer and splits on
	/// '\n', keeping the last, possibly incomplete, piece for the next call. Only complete lines
	/// longer than 10 characters whose checksum matches are stored.
	/// </summary>
	private void OnSerialDataReceived(object sender, SerialDataReceivedEventArgs e)
	{
		try
		{
			string wf_tag = string.Empty;
			int wf_count = antennaPort.BytesToRead;
			byte[] wf_bytes = new byte[wf_count];
			antennaPort.Read(wf_bytes, 0, wf_count);
			serialLineBuffer += System.Text.Encoding.UTF8.GetString(wf_bytes, 0, wf_bytes.Length);
			string[] wf_lines = serialLineBuffer.Split('\n');
			if(wf_lines.Length > 1)
			{
				serialLineBuffer = wf_lines[wf_lines.Length - 1];
				for(int wf_i = 0; wf_i < wf_lines.Length - 1; wf_i++)
				{
					if(wf_lines[wf_i].Length > 10)
					{
						byte wf_checksum = _FuncionesRS232.CFuncionesRS232.ChecksumNMEAExtract(wf_lines[wf_i]);
						if(wf_checksum == byte.Parse(_FuncionesRS232.CFuncionesRS232.ChecksumNMEAGenerar(wf_lines[wf_i]), System.Globalization.NumberStyles.HexNumber))
						{
							// session is locked while the four message slots and flags are
							// written, so a reader holding the same lock sees each message
							// together with its flag.
							Monitor.Enter(session);
							session.DataReceived = true;
							session.PortAlive = true;
							// The three characters after the leading '$' and the two-character
							// NMEA talker id identify the sentence type.
							wf_tag = wf_lines[wf_i].Substring(3, 3);
							if(wf_tag == ResourceLookup.GetString(-2042916628))
							{
								session.GgaMessage = wf_lines[wf_i];
								session.GgaReceived = true;
							}
							if(wf_tag == ResourceLookup.GetString(-2042916842))
							{
								session.RmcMessage = wf_lines[wf_i];
								session.RmcReceived = true;
							}
							if(wf_tag == ResourceLookup.GetString(-2042916840))
							{
								session.GsaMessage = wf_lines[wf_i];
								session.GsaReceived = true;
							}
							if(wf_tag == ResourceLookup.GetString(-2042916862))
							{
								session.AuxMessage = wf_lines[wf_i];
								session.AuxReceived = true;
							}
							Monitor.Exit(session);
						}
						else
						{
							session.ChecksumErrors++;
						}
					}
				}
			}
		}
		catch
		{
			// Any exception while reading or parsing counts as a read error, and the rest of that
			// batch is dropped.
			session.ReadErrors++;
		}
	}
	
	/// <summary>
	/// Resets the simulator, then reads recorded lines, processing only RMC-tagged ones, until
	/// SimulatorMsnCount reaches messageCount or the file ends.
	/// </summary>
	private void ReplaySimulatorMessages(int messageCount)
	{
		if(_Gps.Gps.StreamReaderSimulator != null)
		{
			_Gps.Gps.ResetSimulator();
			string wf_line = string.Empty;
			string wf_tag = string.Empty;
			while(wf_line != null && _Gps.Gps.SimulatorMsnCount < messageCount)
			{
				wf_line = _Gps.Gps.StreamReaderSimulator.ReadLine();
				if(wf_line != string.Empty && wf_line != null)
				{
					byte wf_checksum = _FuncionesRS232.CFuncionesRS232.ChecksumNMEAExtract(wf_line);
					if(wf_checksum == byte.Parse(_FuncionesRS232.CFuncionesRS232.ChecksumNMEAGenerar(wf_line), System.Globalization.NumberStyles.HexNumber))
					{
						wf_tag = wf_line.Substring(3, 3);
						if(wf_tag == ResourceLookup.GetString(-2042916842))
						{
							session.RmcMessage = wf_line;
							_Gps.Gps.ProcessMsnRMC(session.RmcMessage);
							_Gps.Gps.SimulatorMsnCount++;
						}
					}
				}
				isInitialized = true;
			}
		}
	}
	
	/// <summary>
	/// Reads forward to the first checksum-valid RMC line, processes it and sets it as the GPS
	/// reference point; if the file ends first, nothing is set.
	/// </summary>
	private void ReplaySimulatorToRef()
	{
		if(_Gps.Gps.StreamReaderSimulator != null)
		{
			string wf_line = string.Empty;
			string wf_tag = string.Empty;
			while(wf_line != null && wf_tag != ResourceLookup.GetString(-2042916842))
			{
				wf_line = _Gps.Gps.StreamReaderSimulator.ReadLine();
				if(wf_line != string.Empty && wf_line != null)
				{
					byte wf_checksum = _FuncionesRS232.CFuncionesRS232.ChecksumNMEAExtract(wf_line);
					if(wf_checksum == byte.Parse(_FuncionesRS232.CFuncionesRS232.ChecksumNMEAGenerar(wf_line), System.Globalization.NumberStyles.HexNumber))
					{
						wf_tag = wf_line.Substring(3, 3);
						if(wf_tag == ResourceLookup.GetString(-2042916842))
						{
							session.RmcMessage = wf_line;
							_Gps.Gps.ProcessMsnRMC(session.RmcMessage);
							_Gps.Gps.SetPointReference();
							isInitialized = true;
						}
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Each call advances one step: it processes GGA and GSA lines and stops after the first RMC
	/// line or at end of file. The auto reference is set on the RMC line taken while
	/// SimulatorMsnCount is 0.
	/// </summary>
	private void ReplaySimulatorAll()
	{
		if(_Gps.Gps.StreamReaderSimulator != null)
		{
			string wf_line = string.Empty;
			string wf_tag = string.Empty;
			while(wf_line != null && wf_tag != ResourceLookup.GetString(-2042916842))
			{
				wf_line = _Gps.Gps.StreamReaderSimulator.ReadLine();
				if(wf_line != string.Empty && wf_line != null)
				{
					byte wf_checksum = _FuncionesRS232.CFuncionesRS232.ChecksumNMEAExtract(wf_line);
					if(wf_checksum == byte.Parse(_FuncionesRS232.CFuncionesRS232.ChecksumNMEAGenerar(wf_line), System.Globalization.NumberStyles.HexNumber))
					{
						wf_tag = wf_line.Substring(3, 3);
						if(wf_tag == ResourceLookup.GetString(-2042916628))
						{
							session.GgaMessage = wf_line;
							_Gps.Gps.ProcessMsnGGA(session.GgaMessage);
						}
						if(wf_tag == ResourceLookup.GetString(-2042916842))
						{
							session.RmcMessage = wf_line;
							_Gps.Gps.ProcessMsnRMC(session.RmcMessage);
							if(_BackInfoSect.BackInfoSect.SimulatorAutoRef && _Gps.Gps.SimulatorMsnCount == 0)
							{
								_Gps.Gps.SetPointReference();
								isInitialized = true;
							}
							_Gps.Gps.SimulatorMsnCount++;
						}
						if(wf_tag == ResourceLookup.GetString(-2042916840))
						{
							session.GsaMessage = wf_line;
							_Gps.Gps.ProcessMsnGSA(session.GsaMessage);
						}
					}
				}
			}
			// At end of file with Continue on, the stream rewinds and the count returns to 0, so
			// the next pass starts over and can set the auto reference again.
			if(wf_line == null && _BackInfoSect.BackInfoSect.SimulatorContinue)
			{
				_Gps.Gps.SimulatorEventEndFile = true;
				_Gps.Gps.StreamReaderSimulator.BaseStream.Position = 0;
				_Gps.Gps.SimulatorMsnCount = 0;
			}
		}
	}
	#endregion
}
