/*
 * Handlers the screen wires to its keys and to the modules' events: the headland row that
 * simpleKeySeven opens (start, finish and cancel a headland while the perimeter panel measures it),
 * the guide type keys the guide key shows when held, the side keys, the reverse-travel icon, the
 * master switches of the switch box and the master/flow module, the switch box's pressure,
 * section-mode and section switches, and the drift panel; and the refreshes ApplyConfiguration
 * and the timer ask for.
 */
using System;
using System.Windows.Forms;
using TypesPoint;
using _SectClassAux;
using _PanelDriftObjects;

public sealed partial class MainForm
{
	#region Cabecera y perimetro
	/// <summary>
	/// Shows or hides the headland keys.
	/// </summary>
	private void OnSimpleKeySevenClick(object sender, EventArgs e)
	{
		bool show = !simpleKeyTwentyFour.Visible;
		simpleKeyTwentyFour.Visible = show;
		simpleKeyTwentyFive.Visible = show;
		simpleKeyTwentySix.Visible = show;
		simpleKeyTwentyFour.BringToFront();
		simpleKeyTwentyFive.BringToFront();
		simpleKeyTwentySix.BringToFront();
	}

	/// <summary>
	/// Starts recording a headland along the path driven; the perimeter panel measures it.
	/// </summary>
	private void OnSimpleKeyTwentyFourClick(object sender, EventArgs e)
	{
		if (ValidateOperation(false, false, false, true, !ConfigSettings.UseVirtualAntenna, true))
		{
			_Curvas.CurvaClass.ProcessTypePoint(MessageCodes.Position, TypePointCuves.StartHead, TypeReferToGenerateCurve.REFER_IS_DEL_FULL_WITTH);
			perimeterArea.Visible = true;
			perimeterArea.BringToFront();
		}
	}

	/// <summary>
	/// Closes the headland being recorded and makes it the job's headland.
	/// </summary>
	private void OnSimpleKeyTwentyFiveClick(object sender, EventArgs e)
	{
		if (_Curvas.CurvaClass.IsProcessHead)
		{
			_Curvas.CurvaClass.ProcessTypePoint(MessageCodes.Position, TypePointCuves.EndHead, TypeReferToGenerateCurve.REFER_IS_DEL_FULL_WITTH);
			_MapJob.MapJob.ListPointsHead.Clear();
			_MapJob.MapJob.ListPointsHead.AddRange(_Curvas.CurvaClass.ListPointsHead.ToArray());
		}
		perimeterArea.Visible = false;
	}

	/// <summary>
	/// Drops the headland being recorded.
	/// </summary>
	private void OnSimpleKeyTwentySixClick(object sender, EventArgs e)
	{
		_Curvas.CurvaClass.CancelProcessLoadHead();
		perimeterArea.Visible = false;
	}

	/// <summary>
	/// Shows or hides the perimeter panel alone, to measure a field's area by driving round it.
	/// </summary>
	private void OnSimpleKeyTwelveClick(object sender, EventArgs e)
	{
		perimeterArea.Visible = !perimeterArea.Visible;
		perimeterArea.BringToFront();
	}
	#endregion

	#region Guia
	/// <summary>
	/// Holding the guide key offers the guide types: straight AB line or curve.
	/// </summary>
	private void OnGuideKeyHold(object sender, EventArgs e)
	{
		simpleKeyTwentyTwo.Visible = true;
		simpleKeyTwentyThree.Visible = true;
		simpleKeyTwentyTwo.BringToFront();
		simpleKeyTwentyThree.BringToFront();
	}

	private void OnSimpleKeyTwentyTwoClick(object sender, EventArgs e)
	{
		SelectGuideType(TypeCuves.CreateAB);
	}

	private void OnSimpleKeyTwentyThreeClick(object sender, EventArgs e)
	{
		SelectGuideType(TypeCuves.CreateAB_Curvy);
	}

	/// <summary>
	/// Takes the guide type, drops a half-captured guide and shows the type on the guide key.
	/// </summary>
	private void SelectGuideType(TypeCuves type)
	{
		simpleKeyTwentyTwo.Visible = false;
		simpleKeyTwentyThree.Visible = false;
		_BackInfoSect.BackInfoSect.TypeOfGuie = type;
		_Curvas.CurvaClass.ModoGuia = type;
		CancelGuideCurve(this, EventArgs.Empty);
	}
	#endregion

	#region Teclas laterales
	private void OnSimpleKeyOneClick(object sender, EventArgs e)
	{
		driftObjectsView.Visible = true;
		driftObjectsView.BringToFront();
	}

	private void OnRightKeyClick(object sender, EventArgs e)
	{
		ToggleGpsReference(sender, e);
	}

	private void OnSecondaryConfigButtonClick(object sender, EventArgs e)
	{
		ShowAutoPanel(sender, e);
	}

	/// <summary>
	/// The operator answers the reverse-travel icon: the machine goes forward, so the virtual
	/// antenna is driven forward and the state machine may go on.
	/// </summary>
	private void OnSideIconClick(object sender, EventArgs e)
	{
		_VirtualAntenna.VirtualAntenna.ForceDriveForward();
		MarchaRController.ChangeToReferenceDone = true;
	}
	#endregion

	#region Modos
	/// <summary>
	/// Sets automatic mode and shows it on its key.
	/// </summary>
	private void UpdateAutoMode(bool auto)
	{
		AppFlags.LClFPAut = auto;
		UpdateBackImage();
	}

	/// <summary>
	/// The manual valve keys show while the regulator works by hand: as the module reports it after
	/// it changed (fromModule), or as set on this screen.
	/// </summary>
	private void UpdateValveState(bool fromModule)
	{
		bool manual = fromModule ? !sectionControl.InfoModule.ReguladoraAuto : syncInfo.ValvuleRegModeWork1 != ValvuleRegModeWork.Pit;
		cutPanel.Visible = manual && ConfigSettings.SecRgbNoPlay;
		cutPanel.BringToFront();
	}

	/// <summary>
	/// Puts the section bar in a work mode and tells the module, in the message its firmware takes.
	/// </summary>
	private void SetModeSectionsWork(SectionsModeWork mode)
	{
		sectionControl.UModeWork = mode;
		switch (_BackInfoSect.BackInfoSect.FirmwareModulePulve1)
		{
			case _BackInfoSect.BackInfoSect.FirmwareModulePulve.Version100:
			case _BackInfoSect.BackInfoSect.FirmwareModulePulve.Version260:
				sectionControl.SendMsnSetModesWork(syncInfo.ValvuleRegModeWork1, mode);
				break;
			case _BackInfoSect.BackInfoSect.FirmwareModulePulve.Version400:
			case _BackInfoSect.BackInfoSect.FirmwareModulePulve.Version600:
				sectionControl.SendMsnSetModesWorkSections(mode);
				break;
		}
		UpdateSectionsIcon();
	}
	#endregion

	#region Modulos externos
	private void OnMasterFlowChangeMaster(object sender, EventArgs e)
	{
		OnMasterSwitch(_MasterFlowRs232Com.MasterFlowRs232Com.Status.Master, sender, e);
	}

	private void OnSwitcherChangeMaster(object sender, EventArgs e)
	{
		OnMasterSwitch(_SwicherRs232Com.SwicherRs232Com.Status.Master, sender, e);
	}

	/// <summary>
	/// A module's master switch starts and stops the work like the section module's external play
	/// and stop.
	/// </summary>
	private void OnMasterSwitch(bool on, object sender, EventArgs e)
	{
		if (on)
		{
			OnExternStartEnabled(sender, e);
		}
		else
		{
			OnExternStopEnabled(sender, e);
		}
	}

	/// <summary>
	/// The switch box's plus and minus keys are the regulator's up and down keys.
	/// </summary>
	private void OnSwitcherChangePressure(object sender, EventArgs e)
	{
		AppState.SyncFlagOne = _SwicherRs232Com.SwicherRs232Com.Status.Plas;
		AppState.SyncFlagTwo = _SwicherRs232Com.SwicherRs232Com.Status.Minus;
	}

	private void OnSwitcherChangeModeSection(object sender, EventArgs e)
	{
		SetModeSectionsWork(_SwicherRs232Com.SwicherRs232Com.Status.ModeSect ? SectionsModeWork.Virtual : SectionsModeWork.Manual);
	}

	private void OnSwitcherChangeSection(object sender, EventArgs e)
	{
		sectionControl.UpdateSetSectionsManual(_SwicherRs232Com.SwicherRs232Com.Status.Sections);
	}
	#endregion

	#region Desplazamiento de objetos
	/// <summary>
	/// Keeps which objects the drift keys move.
	/// </summary>
	private void OnDriftChangeIconClick(object sender, EventArgs e)
	{
		_BackInfoSect.BackInfoSect.DriftObjects.MapAppEnable = PanelDriftObjects.Iconos.MapApp;
		_BackInfoSect.BackInfoSect.DriftObjects.BordeEnable = PanelDriftObjects.Iconos.Borde;
		_BackInfoSect.BackInfoSect.DriftObjects.MapJobEnable = PanelDriftObjects.Iconos.MapJob;
		_BackInfoSect.BackInfoSect.DriftObjects.PatronEnable = PanelDriftObjects.Iconos.Patron;
		_BackInfoSect.BackInfoSect.SaveToRegistry();
	}

	/// <summary>
	/// Asks for the step, in metres, that each drift key moves.
	/// </summary>
	private void OnDriftChangeTextClick(object sender, EventArgs e)
	{
		CMensajesFP.CEnterValue enterValue = new CMensajesFP.CEnterValue(string.Empty, driftObjectsView.ValueInc.ToString());
		enterValue.ShowDialog();
		if (enterValue.Resu)
		{
			try
			{
				_BackInfoSect.BackInfoSect.DriftObjects.ValueInc = Convert.ToSingle(enterValue.ResuValue);
				driftObjectsView.UpdateValue(_BackInfoSect.BackInfoSect.DriftObjects.ValueInc);
				_BackInfoSect.BackInfoSect.SaveToRegistry();
			}
			catch
			{
				messageBox.MostrarOK(_BackInfoSect.BackInfoSect.Idioma, 6, 7);
			}
		}
		enterValue.Close();
		enterValue.Dispose();
	}

	/// <summary>
	/// Moves the chosen objects (worked area, headland, guide) one step east, west, north or south
	/// to take out the GPS drift; the enter key has the job saved.
	/// </summary>
	private void OnDriftKeyPressUser(object sender, PanelDriftObjects.MiEventoArgs e)
	{
		float step = driftObjectsView.ValueInc;
		float east = 0f;
		float north = 0f;
		switch (e.KeyActive1)
		{
			case PanelDriftObjects.KeyActive.Left: east = -step; break;
			case PanelDriftObjects.KeyActive.Right: east = step; break;
			case PanelDriftObjects.KeyActive.Up: north = step; break;
			case PanelDriftObjects.KeyActive.Down: north = -step; break;
			default:
				AppState.SavePending = true;
				return;
		}
		if (PanelDriftObjects.Iconos.MapJob)
		{
			_MapJob.MapJob.DriftUpdate(east, north);
		}
		if (PanelDriftObjects.Iconos.Borde)
		{
			_Curvas.CurvaClass.DriftUpdateHead(east, north);
		}
		if (PanelDriftObjects.Iconos.Patron)
		{
			if (_Curvas.CurvaClass.ModoGuia == TypeCuves.CreateAB)
			{
				_Curvas.CurvaClass.DriftUpdateLine(east, north);
			}
			else
			{
				_Curvas.CurvaClass.DriftUpdateCurve(east, north);
			}
		}
	}
	#endregion
}
