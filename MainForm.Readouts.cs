/*
 * Turns each pending RMC and VTG sentence into a filtered position and headings, optionally
 * shifted through a virtual antenna, and refreshes the screen readouts and icons from GPS,
 * section-control, flow-port and job state. ProcessGpsData consumes session flags set elsewhere
 * and writes points and headings into MessageCodes. UpdateDisplays reads and then clears the
 * GPS-received flag, so a refresh with no new sentence since the last one shows "Esperando Gps".
 * Each rotating display fills only its selected item. ScaleControls multiplies current sizes, so
 * calling it again compounds the scale.
 */
using System;
using System.Windows.Forms;
using System.IO.Ports;
using System.Runtime.InteropServices;
using _Gps;
using _Curvas;
using _MapJob;
using _VirtualAntenna;
using _BackInfoSect;
using _ShpApp;
using _GarnoRa;
using TypesPoint;
using _TeclaFPSimple;
using _MasterFlowRs232Com;

public sealed partial class MainForm : Form
{
	private void ProcessGpsData()
	{
		if (session.RmcReceived && Gps.IsSignAvailable)
		{
			// The flag is cleared before processing, so each RMC sentence is handled once even if
			// a later check returns early.
			session.RmcReceived = false;

			Gps.ProcessMsnRMC(session.RmcMessage);

			CPointF pg = Gps.PointCurrentUtmRelativeFiltered;

			// A non-finite coordinate keeps the previous points and headings, and the return also
			// skips the VTG block until the next call.
			if (float.IsNaN(pg.X) || float.IsInfinity(pg.X)) return;
			if (float.IsNaN(pg.Y) || float.IsInfinity(pg.Y)) return;

			MessageCodes.PointOrigen = pg;
			MessageCodes.Position = pg;

			if (ConfigSettings.UseVirtualAntenna)
			{
				// If the antenna result is invalid or non-finite, PointOrigen and Position
				// already hold the raw fix, but the headings below are not updated.
				VirtualAntenna.UpdatePoint(MessageCodes.PointOrigen, RunFlags.IsMoving);
				if (VirtualAntenna.Status.IsValid == false) return;

				if (float.IsNaN(VirtualAntenna.ResuPoint.X) || float.IsInfinity(VirtualAntenna.ResuPoint.X)) return;
				if (float.IsNaN(VirtualAntenna.ResuPoint.Y) || float.IsInfinity(VirtualAntenna.ResuPoint.Y)) return;

				MessageCodes.PointAntenne = VirtualAntenna.ResuPoint;
				MessageCodes.Position = VirtualAntenna.ResuPoint;
			}

			MessageCodes.Heading = Gps.GetHeadingDegrees();
			MessageCodes.HeadingSection = Gps.GetHeadingDegrees();

			if (ConfigSettings.UseVirtualAntenna && VirtualAntenna.Status.IsValid)
			{
				// A difference over 120 degrees means the GPS heading runs opposite the antenna
				// azimuth. For example, 10° against 185° gives 175°, so the machine heading is
				// inverted.
				float ud = GeometryGua.Angle.GetDeltaDegreed360FromTwoAngleAbs(Gps.GetHeadingDegrees(), VirtualAntenna.ResuAzimutGrade);
				if (ud > 120)
					MessageCodes.Heading = GeometryGua.Angle.InvertAngle360(Gps.GetHeadingDegrees());

				MessageCodes.HeadingSection = VirtualAntenna.ResuAzimutGrade;
			}
		}

		// Only reached when the RMC branch did not return early.
		if (session.AuxReceived)
		{
			session.AuxReceived = false;
			Gps.ProcessMsnVTG(session.AuxMessage);
		}

	}

	private void ScaleControls()
	{
		// Sizes are truncated to int after scaling.
		Width = (int)(CellSize.Width * Width);
		Height = (int)(CellSize.Height * Height);

		foreach (Control ctrl in Controls)
		{
			ctrl.Scale(CellSize);

			// For these controls, bounds are also multiplied by CellSize directly after Scale.
			if (ctrl is TeclaFPSimple)
			{
				ctrl.Left = (int)(ctrl.Left * CellSize.Width);
				ctrl.Top = (int)(ctrl.Top * CellSize.Height);
				ctrl.Height = (int)(ctrl.Height * CellSize.Height);
				ctrl.Width = (int)(ctrl.Width * CellSize.Width);
			}
		}
	}

	private void OnEmptyEvent(object sender, EventArgs e)
	{
	}

	private void UpdateDisplays(bool ud)
	{
		session.FlagEnableImgSix = session.DataReceived;
		session.DataReceived = false;

		keyPadA.SelectImage = session.FlagEnableImgSix;

		string mens;

		mens = "Loteadora";

		if (session.FlagEnableImgSix)
		{
			if (Gps.IsSignAvailable)
				mens = Gps.TypeSignAvailable + " sats: " + Gps.NumberOfGpsUsed.ToString();
			else
				mens = "Faltan sats: " + Gps.NumberOfGpsUsed.ToString();
		}
		else
		{
			// With no sentence since the last refresh, the signal is marked unavailable, which
			// blocks ProcessGpsData until it is set again.
			Gps.IsSignAvailable = false;
			mens = "Esperando Gps";
		}

		keyPadA.UpdateDato(-1, mens);

		dilutionDisplay.UpdateDato(-1, Gps.HorizontalDilutionPresicion);

		guideDisplay.UpdateDato(-1, CurvaClass.ParallelGuieAbsolute.ToString());

		switch (frontKeyPad.ItemIndex)
		{
			case 0:
				if (false == frontKeyPad.ModoDisplay)
					frontKeyPad.UpdateDato(0, RunFlags.Speed.ToString("f2"), "");
				else
					frontKeyPad.UpdateDato(0, RunFlags.Speed.ToString("f2"), "Vel km/h");
				break;

			case 1:

				// The section module takes priority over the flow port. If neither is enabled, the
				// readout is left as it was.
				if (sectionControl.UEnableModulo)
					frontKeyPad.UpdateDato(1, "Lt/h", sectionControl.InfoModule.LxM.ToString("f2"), "Lt/h");

				else if (masterFlowPort.EnableUseFlow)
					frontKeyPad.UpdateDato(1, "Lt/h", MasterFlowRs232Com.Status.LxM.ToString("f2"), "Lt/h");

				break;
		}

		switch (areaTankDisplay.ItemIndex)
		{
			case 0:
				// MapJob.Hectareas is divided by 10000 before display, so 25000 shows as "2.50".
				infoFile.MainInfoRenlarel.LoteMap.Hectareas = MapJob.Hectareas / 10000f;
				areaTankDisplay.UpdateDato(0, infoFile.MainInfoRenlarel.LoteMap.Hectareas.ToString("f2"));
				break;

			case 1:

				// If neither source is enabled, the previous tank level is shown.
				if (sectionControl.UEnableModulo)
					syncInfo.LevelTank = sectionControl.InfoModule.LevelTank;

				else if (masterFlowPort.EnableUseMaster)
					syncInfo.LevelTank = MasterFlowRs232Com.Status.LevelTank;

				areaTankDisplay.UpdateDato(1, syncInfo.LevelTank.ToString());

				break;
		}

		switch (menuKeyThree.ItemIndex)
		{
			case 0:

				// Tiempo is in fractional hours. For example, 2.75 gives hr 2 and mi 45, shown as
				// "2:45". Minutes are not zero-padded.
				int hr = (int)infoFile.MainInfoRenlarel.LoteMap.Tiempo;
				float mi = (float)infoFile.MainInfoRenlarel.LoteMap.Tiempo;
				mi -= hr;
				mi = mi * 60;
				
				if (false == menuKeyThree.ModoDisplay)
					menuKeyThree.UpdateDato(0, hr.ToString() + ":" + mi.ToString("f0"), "");
				else
					menuKeyThree.UpdateDato(0, hr.ToString() + ":" + mi.ToString("f0"), "HH:MM");
				break;

			case 1:

				// Sources in priority order are sync, then master, then area times the manual dose
				// divided by 1000. For example, 2 ha at 150 gives 0.3.
				if (ConfigSettings.SecRgbNoPlay)
					infoFile.MainInfoRenlarel.LoteMap.Fertilizante = sectionControl.InfoMain.Tn;

				else if (masterFlowPort.EnableUseMaster)
					infoFile.MainInfoRenlarel.LoteMap.Fertilizante = MasterFlowRs232Com.Status.AppliedM3;

				else
					infoFile.MainInfoRenlarel.LoteMap.Fertilizante = (MapJob.Hectareas / 10000f) * BackInfoSect.VariDosisManual / 1000f;

				mi = infoFile.MainInfoRenlarel.LoteMap.Fertilizante;

				// Values above 9 are shown whole in Tn. Otherwise they are multiplied by 1000 and
				// shown in Kg, so 0.3 becomes "300.0".
				if (mi > 9)
					menuKeyThree.UpdateDato(1, mi.ToString("f0"), "Tn");
				else
				{
					mi = mi * 1000;
					menuKeyThree.UpdateDato(1, mi.ToString("f1"), "Kg");
				}
				break;
		}

		string temp = "f1";

		switch(menuKeyFour.ItemIndex)
		{
			case 0:
				AppState.LoteAppDosisGlobalM3Ha = 0;
				// At speeds of 0.1 or below, the global dose stays 0.
				if (RunFlags.Speed > 0.1)
				{
					if (ConfigSettings.SecRgbNoPlay)
					{
						AppState.LoteAppDosisGlobalM3Ha = sectionControl.InfoModule.LxHa;
						// "XX" is shown when the section control serial link reports failure.
						if(!sectionControl.StatusRs232.Fail)
							temp = AppState.LoteAppDosisGlobalM3Ha.ToString("f1");
						else temp = "XX";
					}

					else if (masterFlowPort.EnableUseFlow)
					{
						AppState.LoteAppDosisGlobalM3Ha = MasterFlowRs232Com.Status.LxHa;
						temp = AppState.LoteAppDosisGlobalM3Ha.ToString("f1");
					}
					else
					{
						AppState.LoteAppDosisGlobalM3Ha = infoFile.MainInfoRenlarel.LoteMap.DosisManual;
						temp = AppState.LoteAppDosisGlobalM3Ha.ToString("f1");
					}
				}

				// When ud is true, the full update also sends the title and units.
				if (ud)
					menuKeyFour.UpdateDato(0, "Lt/Ha/Pasa", temp, "Lt/Ha+Pasa");
				else
					menuKeyFour.UpdateDato(0, temp);
				break;

			case 1:
				menuKeyFour.UpdateDato(1, infoFile.MainInfoRenlarel.LoteMap.DosisManual.ToString("f1"));
				break;
		}
	}

	private void RecordMousePosition(object sender, MouseEventArgs e)
	{
		CursorPosition.X = e.X;
		CursorPosition.Y = e.Y;
	}

	private void UpdateBackgroundImages()
	{
		// Other guide types leave the current background image unchanged.
		switch(BackInfoSect.TypeOfGuie)
		{
			case TypeCuves.Recta:
				guideKey.ImageBack0 = ButtonImages.BaseRecta();
				break;
			case TypeCuves.Circular:
				guideKey.ImageBack0 = ButtonImages.BaseCircular();
				break;
			case TypeCuves.Pivot:
				guideKey.ImageBack0 = ButtonImages.BasePivot();
				break;
		}

		UpdateBackImage();
		
		jobDisplay.SelectImage = AppState.FlagBtnMinimum;

		// The job file name is shown only in minimum mode.
		if(AppState.FlagBtnMinimum)
		{
			jobDisplay.DatoText = BackInfoSect.FileToJob;
		}
		else
		{
			jobDisplay.DatoText = string.Empty;
		}
		
		if(BackInfoSect.VariModeConsigna == ModeConsigna.Map)
			iconBoxFive.Image = ButtonImages.IndeSimulacionPorcentual();
		else
			iconBoxFive.Image = ButtonImages.IndeSimulacionM3Ha();
		
		// The icon shows whether positions refer to the pass centre or to the GPS antenna.
		if(ShpApp.ToReferenceToGps)
			gpsIcon.Image = ButtonImages.IndeCentroPasada();
		else
			gpsIcon.Image = ButtonImages.IndeGpsAntena();
		
		if(BackInfoSect.VariModeConsigna == ModeConsigna.Map)
			bottomKey.ImageBack0 = ButtonImages.IndeSimulacionPorcentual();
		else
			bottomKey.ImageBack0 = ButtonImages.IndeSimulacionM3Ha();
	}
	
}
