/*
 * Subscribes the designer form's event handlers in one pass, grouped by purpose. First, the menu
 * items, toolbar items and panel controls get the shared MouseEnter and MouseLeave handlers. Then
 * the floor, top/bottom, mode and layer controls get their state-change handlers, and the commands
 * get Click handlers, with a menu item and its toolbar or link twin pointing at the same method.
 * Last come the form's mouse wheel, the timer, the print document and the drawing panel dp, whose
 * own events report drawn and selected geometry back to the form.
 */
using System;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using SYRALIO;


namespace RCD
{
	public partial class frmDesigner : Form
	{
		/// <summary>
		/// Connects every menu item, toolbar item and control on the designer to its handler. Call
		/// it exactly once per form instance. Each extra call subscribes every handler again, so
		/// one click or hover would then run its handler two or more times.
		/// </summary>
		private void AddHandler()
		{
			// Each menu item and its toolbar twin get the same hover handler, so the shared
			// handler must identify the control from sender. Any control added here also needs a
			// matching MouseLeave line below, or the state set on enter is never cleared.
			mnuNew.MouseEnter += new EventHandler(Control_MouseEnter);
			// The first seven pairs, New through Info, list the menu item first and then its
			// toolbar button, in the same order as their Click subscriptions further down. This
			// makes a missing twin easy to spot.
			tbtNew.MouseEnter += new EventHandler(Control_MouseEnter);
			mnuOpen.MouseEnter += new EventHandler(Control_MouseEnter);
			tbtOpen.MouseEnter += new EventHandler(Control_MouseEnter);
			mnuOpenStb.MouseEnter += new EventHandler(Control_MouseEnter);
			tbtOpenStb.MouseEnter += new EventHandler(Control_MouseEnter);
			mnuSave.MouseEnter += new EventHandler(Control_MouseEnter);
			tbtSave.MouseEnter += new EventHandler(Control_MouseEnter);
			mnuOverWrite.MouseEnter += new EventHandler(Control_MouseEnter);
			tbtOverWrite.MouseEnter += new EventHandler(Control_MouseEnter);
			mnuPrint.MouseEnter += new EventHandler(Control_MouseEnter);
			tbtPrint.MouseEnter += new EventHandler(Control_MouseEnter);
			mnuInfo.MouseEnter += new EventHandler(Control_MouseEnter);
			tbtInfo.MouseEnter += new EventHandler(Control_MouseEnter);
			// GenerateBaseLines, LicenseKey, Config and Parameter, like mnuEditFix just below,
			// have no toolbar twin. Each appears once in this block, once in the MouseLeave block
			// and once in the Click block.
			mnuGenerateBaseLines.MouseEnter += new EventHandler(Control_MouseEnter);
			mnuLicenseKey.MouseEnter += new EventHandler(Control_MouseEnter);
			mnuConfig.MouseEnter += new EventHandler(Control_MouseEnter);
			mnuParameter.MouseEnter += new EventHandler(Control_MouseEnter);
			mnuEditFix.MouseEnter += new EventHandler(Control_MouseEnter);
			// The three recent-file slots are wired by fixed field name. A fourth slot would need
			// its own line here, in the MouseLeave block and beside the Click lines for
			// mnuRecentFile0 to mnuRecentFile2.
			mnuRecentFile0.MouseEnter += new EventHandler(Control_MouseEnter);
			mnuRecentFile1.MouseEnter += new EventHandler(Control_MouseEnter);
			mnuRecentFile2.MouseEnter += new EventHandler(Control_MouseEnter);
			mnuQuit.MouseEnter += new EventHandler(Control_MouseEnter);
			// mnuSelectArea and tdbSelectArea get hover handlers only; this method attaches no
			// Click to them. The commands under them, Move, Copy and Delete, are each a mnu and a
			// tmn item that get their Click handlers further down.
			mnuSelectArea.MouseEnter += new EventHandler(Control_MouseEnter);
			tdbSelectArea.MouseEnter += new EventHandler(Control_MouseEnter);
			mnuAreaMove.MouseEnter += new EventHandler(Control_MouseEnter);
			tmnAreaMove.MouseEnter += new EventHandler(Control_MouseEnter);
			mnuAreaCopy.MouseEnter += new EventHandler(Control_MouseEnter);
			tmnAreaCopy.MouseEnter += new EventHandler(Control_MouseEnter);
			mnuAreaDelete.MouseEnter += new EventHandler(Control_MouseEnter);
			tmnAreaDelete.MouseEnter += new EventHandler(Control_MouseEnter);
			// The multi-select group repeats the area group's layout: a parent pair with hover
			// only, then Move, Copy and Delete as mnu/tmn pairs, with one shared Click handler per
			// pair.
			mnuSelectMulti.MouseEnter += new EventHandler(Control_MouseEnter);
			tdbSelectMulti.MouseEnter += new EventHandler(Control_MouseEnter);
			mnuMultiMove.MouseEnter += new EventHandler(Control_MouseEnter);
			tmnMultiMove.MouseEnter += new EventHandler(Control_MouseEnter);
			mnuMultiCopy.MouseEnter += new EventHandler(Control_MouseEnter);
			tmnMultiCopy.MouseEnter += new EventHandler(Control_MouseEnter);
			mnuMultiDelete.MouseEnter += new EventHandler(Control_MouseEnter);
			tmnMultiDelete.MouseEnter += new EventHandler(Control_MouseEnter);
			// Stretch, Undo and Redo are plain menu/toolbar pairs, and each pair gets one Click
			// handler in the block below.
			mnuStretch.MouseEnter += new EventHandler(Control_MouseEnter);
			tbtStretch.MouseEnter += new EventHandler(Control_MouseEnter);
			mnuUndo.MouseEnter += new EventHandler(Control_MouseEnter);
			tbtUndo.MouseEnter += new EventHandler(Control_MouseEnter);
			mnuRedo.MouseEnter += new EventHandler(Control_MouseEnter);
			tbtRedo.MouseEnter += new EventHandler(Control_MouseEnter);
			// Show all and hide all pair a menu item with a link label rather than a toolbar
			// button. The hover handler therefore receives a third kind of sender here besides
			// menu and toolbar items.
			mnuShowAll.MouseEnter += new EventHandler(Control_MouseEnter);
			lnkCheckOn.MouseEnter += new EventHandler(Control_MouseEnter);
			mnuHideAll.MouseEnter += new EventHandler(Control_MouseEnter);
			lnkCheckOff.MouseEnter += new EventHandler(Control_MouseEnter);
			// The ten layers, BaseLine through Code, each pair a mnuShow item with a chk box. Code
			// is the only layer without a matching rdo mode button among the mode radios listed
			// further down.
			mnuShowBaseLine.MouseEnter += new EventHandler(Control_MouseEnter);
			chkBaseLine.MouseEnter += new EventHandler(Control_MouseEnter);
			mnuShowSubLine.MouseEnter += new EventHandler(Control_MouseEnter);
			chkSubLine.MouseEnter += new EventHandler(Control_MouseEnter);
			mnuShowColumn.MouseEnter += new EventHandler(Control_MouseEnter);
			chkColumn.MouseEnter += new EventHandler(Control_MouseEnter);
			mnuShowBeam.MouseEnter += new EventHandler(Control_MouseEnter);
			chkBeam.MouseEnter += new EventHandler(Control_MouseEnter);
			mnuShowWall.MouseEnter += new EventHandler(Control_MouseEnter);
			chkWall.MouseEnter += new EventHandler(Control_MouseEnter);
			mnuShowSlab.MouseEnter += new EventHandler(Control_MouseEnter);
			chkSlab.MouseEnter += new EventHandler(Control_MouseEnter);
			mnuShowFooting.MouseEnter += new EventHandler(Control_MouseEnter);
			chkFooting.MouseEnter += new EventHandler(Control_MouseEnter);
			mnuShowPile.MouseEnter += new EventHandler(Control_MouseEnter);
			chkPile.MouseEnter += new EventHandler(Control_MouseEnter);
			mnuShowText.MouseEnter += new EventHandler(Control_MouseEnter);
			chkText.MouseEnter += new EventHandler(Control_MouseEnter);
			mnuShowCode.MouseEnter += new EventHandler(Control_MouseEnter);
			chkCode.MouseEnter += new EventHandler(Control_MouseEnter);
			// mnuAddBar is hovered but never clicked in this method. Only its two entries, the
			// structural and non-structural bar commands, get Click handlers below.
			mnuAddBar.MouseEnter += new EventHandler(Control_MouseEnter);
			mnuAddStructuralBar.MouseEnter += new EventHandler(Control_MouseEnter);
			mnuAddNonStructuralBar.MouseEnter += new EventHandler(Control_MouseEnter);
			// SetFc through SetFix are menu-only commands. Each has a single line here, one in
			// MouseLeave and one in the Click block.
			mnuSetFc.MouseEnter += new EventHandler(Control_MouseEnter);
			mnuSetStrength.MouseEnter += new EventHandler(Control_MouseEnter);
			mnuSetDepthCover.MouseEnter += new EventHandler(Control_MouseEnter);
			mnuSetThicknessAdd.MouseEnter += new EventHandler(Control_MouseEnter);
			mnuSetWallSide.MouseEnter += new EventHandler(Control_MouseEnter);
			mnuChangeFloor.MouseEnter += new EventHandler(Control_MouseEnter);
			mnuSectionList.MouseEnter += new EventHandler(Control_MouseEnter);
			mnuNormalize.MouseEnter += new EventHandler(Control_MouseEnter);
			mnuSetFix.MouseEnter += new EventHandler(Control_MouseEnter);
			// Elevation, 3D, Drawing and Sum return to menu/toolbar pairs. In the Click block they
			// come in a different order, with Sum and Drawing before Elevation and 3D.
			mnuElevation.MouseEnter += new EventHandler(Control_MouseEnter);
			tbtElevation.MouseEnter += new EventHandler(Control_MouseEnter);
			mnu3D.MouseEnter += new EventHandler(Control_MouseEnter);
			tbt3D.MouseEnter += new EventHandler(Control_MouseEnter);
			mnuDrawing.MouseEnter += new EventHandler(Control_MouseEnter);
			tbtDrawing.MouseEnter += new EventHandler(Control_MouseEnter);
			mnuSum.MouseEnter += new EventHandler(Control_MouseEnter);
			tbtSum.MouseEnter += new EventHandler(Control_MouseEnter);
			// mnuMeasure/tdbMeasure and, further down, mnuZoom/tdbZoom are parents with hover
			// only. Their children, the four measuring commands and AreaZoom/DisplayAll, are
			// mnu/tmn pairs with one shared Click handler per pair.
			mnuMeasure.MouseEnter += new EventHandler(Control_MouseEnter);
			tdbMeasure.MouseEnter += new EventHandler(Control_MouseEnter);
			mnuDistanceFromPtoP.MouseEnter += new EventHandler(Control_MouseEnter);
			tmnDistanceFromPtoP.MouseEnter += new EventHandler(Control_MouseEnter);
			mnuDistanceFromLtoL.MouseEnter += new EventHandler(Control_MouseEnter);
			tmnDistanceFromLtoL.MouseEnter += new EventHandler(Control_MouseEnter);
			mnuAngle.MouseEnter += new EventHandler(Control_MouseEnter);
			tmnAngle.MouseEnter += new EventHandler(Control_MouseEnter);
			mnuArea.MouseEnter += new EventHandler(Control_MouseEnter);
			tmnArea.MouseEnter += new EventHandler(Control_MouseEnter);
			mnuZoom.MouseEnter += new EventHandler(Control_MouseEnter);
			tdbZoom.MouseEnter += new EventHandler(Control_MouseEnter);
			mnuAreaZoom.MouseEnter += new EventHandler(Control_MouseEnter);
			tmnAreaZoom.MouseEnter += new EventHandler(Control_MouseEnter);
			mnuDisplayAll.MouseEnter += new EventHandler(Control_MouseEnter);
			tmnDisplayAll.MouseEnter += new EventHandler(Control_MouseEnter);
			// Manual and Version are menu-only and have no toolbar twin.
			mnuManual.MouseEnter += new EventHandler(Control_MouseEnter);
			mnuVersion.MouseEnter += new EventHandler(Control_MouseEnter);
			// Of the two search items, only tbtSearch gets a Click subscription in this method,
			// and neither has a menu twin. ttbSearch gets no Click or change subscription here at
			// all.
			ttbSearch.MouseEnter += new EventHandler(Control_MouseEnter);
			tbtSearch.MouseEnter += new EventHandler(Control_MouseEnter);
			// From cboFloor on, the hovered items are the form's own controls rather than menu or
			// toolbar entries. Each of them also receives a state-change or Click subscription
			// further down.
			cboFloor.MouseEnter += new EventHandler(Control_MouseEnter);
			chkUpDown.MouseEnter += new EventHandler(Control_MouseEnter);
			chkDrawRebar.MouseEnter += new EventHandler(Control_MouseEnter);
			// rdoTop, rdoBottom, cboTop and cboBottom all feed the one TopBottom_Changed handler
			// wired below, so these four are wired as a group in every block.
			rdoTop.MouseEnter += new EventHandler(Control_MouseEnter);
			rdoBottom.MouseEnter += new EventHandler(Control_MouseEnter);
			cboTop.MouseEnter += new EventHandler(Control_MouseEnter);
			cboBottom.MouseEnter += new EventHandler(Control_MouseEnter);
			// The nine mode radios, BaseLine to Text, appear in the same order here, in the
			// MouseLeave block and in the Mode_Changed block.
			rdoBaseLine.MouseEnter += new EventHandler(Control_MouseEnter);
			rdoSubLine.MouseEnter += new EventHandler(Control_MouseEnter);
			rdoColumn.MouseEnter += new EventHandler(Control_MouseEnter);
			rdoBeam.MouseEnter += new EventHandler(Control_MouseEnter);
			rdoWall.MouseEnter += new EventHandler(Control_MouseEnter);
			rdoSlab.MouseEnter += new EventHandler(Control_MouseEnter);
			rdoFooting.MouseEnter += new EventHandler(Control_MouseEnter);
			rdoPile.MouseEnter += new EventHandler(Control_MouseEnter);
			rdoText.MouseEnter += new EventHandler(Control_MouseEnter);
			// The five action buttons have no menu twin. Each gets its own Click handler at the
			// end of the Click block.
			btnAdd.MouseEnter += new EventHandler(Control_MouseEnter);
			btnEdit.MouseEnter += new EventHandler(Control_MouseEnter);
			btnMove.MouseEnter += new EventHandler(Control_MouseEnter);
			btnCopy.MouseEnter += new EventHandler(Control_MouseEnter);
			btnDelete.MouseEnter += new EventHandler(Control_MouseEnter);
			// This block mirrors the MouseEnter list above item for item. Keep the two lists in
			// step when adding or removing controls.
			mnuNew.MouseLeave += new EventHandler(Control_MouseLeave);
			// Leaving a control runs Control_MouseLeave with the same sender object that
			// Control_MouseEnter received, so both handlers can key on that one object.
			tbtNew.MouseLeave += new EventHandler(Control_MouseLeave);
			mnuOpen.MouseLeave += new EventHandler(Control_MouseLeave);
			tbtOpen.MouseLeave += new EventHandler(Control_MouseLeave);
			mnuOpenStb.MouseLeave += new EventHandler(Control_MouseLeave);
			tbtOpenStb.MouseLeave += new EventHandler(Control_MouseLeave);
			mnuSave.MouseLeave += new EventHandler(Control_MouseLeave);
			tbtSave.MouseLeave += new EventHandler(Control_MouseLeave);
			mnuOverWrite.MouseLeave += new EventHandler(Control_MouseLeave);
			tbtOverWrite.MouseLeave += new EventHandler(Control_MouseLeave);
			mnuPrint.MouseLeave += new EventHandler(Control_MouseLeave);
			tbtPrint.MouseLeave += new EventHandler(Control_MouseLeave);
			mnuInfo.MouseLeave += new EventHandler(Control_MouseLeave);
			tbtInfo.MouseLeave += new EventHandler(Control_MouseLeave);
			mnuGenerateBaseLines.MouseLeave += new EventHandler(Control_MouseLeave);
			mnuLicenseKey.MouseLeave += new EventHandler(Control_MouseLeave);
			mnuConfig.MouseLeave += new EventHandler(Control_MouseLeave);
			mnuParameter.MouseLeave += new EventHandler(Control_MouseLeave);
			mnuEditFix.MouseLeave += new EventHandler(Control_MouseLeave);
			mnuRecentFile0.MouseLeave += new EventHandler(Control_MouseLeave);
			mnuRecentFile1.MouseLeave += new EventHandler(Control_MouseLeave);
			mnuRecentFile2.MouseLeave += new EventHandler(Control_MouseLeave);
			mnuQuit.MouseLeave += new EventHandler(Control_MouseLeave);
			// As in the enter block, the SelectArea, SelectMulti, AddBar, Measure and Zoom parents
			// and ttbSearch appear here, although none of them has a Click subscription in this
			// method.
			mnuSelectArea.MouseLeave += new EventHandler(Control_MouseLeave);
			tdbSelectArea.MouseLeave += new EventHandler(Control_MouseLeave);
			mnuAreaMove.MouseLeave += new EventHandler(Control_MouseLeave);
			tmnAreaMove.MouseLeave += new EventHandler(Control_MouseLeave);
			mnuAreaCopy.MouseLeave += new EventHandler(Control_MouseLeave);
			tmnAreaCopy.MouseLeave += new EventHandler(Control_MouseLeave);
			mnuAreaDelete.MouseLeave += new EventHandler(Control_MouseLeave);
			tmnAreaDelete.MouseLeave += new EventHandler(Control_MouseLeave);
			mnuSelectMulti.MouseLeave += new EventHandler(Control_MouseLeave);
			tdbSelectMulti.MouseLeave += new EventHandler(Control_MouseLeave);
			mnuMultiMove.MouseLeave += new EventHandler(Control_MouseLeave);
			tmnMultiMove.MouseLeave += new EventHandler(Control_MouseLeave);
			mnuMultiCopy.MouseLeave += new EventHandler(Control_MouseLeave);
			tmnMultiCopy.MouseLeave += new EventHandler(Control_MouseLeave);
			mnuMultiDelete.MouseLeave += new EventHandler(Control_MouseLeave);
			tmnMultiDelete.MouseLeave += new EventHandler(Control_MouseLeave);
			mnuStretch.MouseLeave += new EventHandler(Control_MouseLeave);
			tbtStretch.MouseLeave += new EventHandler(Control_MouseLeave);
			mnuUndo.MouseLeave += new EventHandler(Control_MouseLeave);
			tbtUndo.MouseLeave += new EventHandler(Control_MouseLeave);
			mnuRedo.MouseLeave += new EventHandler(Control_MouseLeave);
			tbtRedo.MouseLeave += new EventHandler(Control_MouseLeave);
			mnuShowAll.MouseLeave += new EventHandler(Control_MouseLeave);
			lnkCheckOn.MouseLeave += new EventHandler(Control_MouseLeave);
			mnuHideAll.MouseLeave += new EventHandler(Control_MouseLeave);
			lnkCheckOff.MouseLeave += new EventHandler(Control_MouseLeave);
			mnuShowBaseLine.MouseLeave += new EventHandler(Control_MouseLeave);
			chkBaseLine.MouseLeave += new EventHandler(Control_MouseLeave);
			mnuShowSubLine.MouseLeave += new EventHandler(Control_MouseLeave);
			chkSubLine.MouseLeave += new EventHandler(Control_MouseLeave);
			mnuShowColumn.MouseLeave += new EventHandler(Control_MouseLeave);
			chkColumn.MouseLeave += new EventHandler(Control_MouseLeave);
			mnuShowBeam.MouseLeave += new EventHandler(Control_MouseLeave);
			chkBeam.MouseLeave += new EventHandler(Control_MouseLeave);
			mnuShowWall.MouseLeave += new EventHandler(Control_MouseLeave);
			chkWall.MouseLeave += new EventHandler(Control_MouseLeave);
			mnuShowSlab.MouseLeave += new EventHandler(Control_MouseLeave);
			chkSlab.MouseLeave += new EventHandler(Control_MouseLeave);
			mnuShowFooting.MouseLeave += new EventHandler(Control_MouseLeave);
			chkFooting.MouseLeave += new EventHandler(Control_MouseLeave);
			mnuShowPile.MouseLeave += new EventHandler(Control_MouseLeave);
			chkPile.MouseLeave += new EventHandler(Control_MouseLeave);
			mnuShowText.MouseLeave += new EventHandler(Control_MouseLeave);
			chkText.MouseLeave += new EventHandler(Control_MouseLeave);
			mnuShowCode.MouseLeave += new EventHandler(Control_MouseLeave);
			chkCode.MouseLeave += new EventHandler(Control_MouseLeave);
			mnuAddBar.MouseLeave += new EventHandler(Control_MouseLeave);
			mnuAddStructuralBar.MouseLeave += new EventHandler(Control_MouseLeave);
			mnuAddNonStructuralBar.MouseLeave += new EventHandler(Control_MouseLeave);
			mnuSetFc.MouseLeave += new EventHandler(Control_MouseLeave);
			mnuSetStrength.MouseLeave += new EventHandler(Control_MouseLeave);
			mnuSetDepthCover.MouseLeave += new EventHandler(Control_MouseLeave);
			mnuSetThicknessAdd.MouseLeave += new EventHandler(Control_MouseLeave);
			mnuSetWallSide.MouseLeave += new EventHandler(Control_MouseLeave);
			mnuChangeFloor.MouseLeave += new EventHandler(Control_MouseLeave);
			mnuSectionList.MouseLeave += new EventHandler(Control_MouseLeave);
			mnuNormalize.MouseLeave += new EventHandler(Control_MouseLeave);
			mnuSetFix.MouseLeave += new EventHandler(Control_MouseLeave);
			mnuElevation.MouseLeave += new EventHandler(Control_MouseLeave);
			tbtElevation.MouseLeave += new EventHandler(Control_MouseLeave);
			mnu3D.MouseLeave += new EventHandler(Control_MouseLeave);
			tbt3D.MouseLeave += new EventHandler(Control_MouseLeave);
			mnuDrawing.MouseLeave += new EventHandler(Control_MouseLeave);
			tbtDrawing.MouseLeave += new EventHandler(Control_MouseLeave);
			mnuSum.MouseLeave += new EventHandler(Control_MouseLeave);
			tbtSum.MouseLeave += new EventHandler(Control_MouseLeave);
			mnuMeasure.MouseLeave += new EventHandler(Control_MouseLeave);
			tdbMeasure.MouseLeave += new EventHandler(Control_MouseLeave);
			mnuDistanceFromPtoP.MouseLeave += new EventHandler(Control_MouseLeave);
			tmnDistanceFromPtoP.MouseLeave += new EventHandler(Control_MouseLeave);
			mnuDistanceFromLtoL.MouseLeave += new EventHandler(Control_MouseLeave);
			tmnDistanceFromLtoL.MouseLeave += new EventHandler(Control_MouseLeave);
			mnuAngle.MouseLeave += new EventHandler(Control_MouseLeave);
			tmnAngle.MouseLeave += new EventHandler(Control_MouseLeave);
			mnuArea.MouseLeave += new EventHandler(Control_MouseLeave);
			tmnArea.MouseLeave += new EventHandler(Control_MouseLeave);
			mnuZoom.MouseLeave += new EventHandler(Control_MouseLeave);
			tdbZoom.MouseLeave += new EventHandler(Control_MouseLeave);
			mnuAreaZoom.MouseLeave += new EventHandler(Control_MouseLeave);
			tmnAreaZoom.MouseLeave += new EventHandler(Control_MouseLeave);
			mnuDisplayAll.MouseLeave += new EventHandler(Control_MouseLeave);
			tmnDisplayAll.MouseLeave += new EventHandler(Control_MouseLeave);
			mnuManual.MouseLeave += new EventHandler(Control_MouseLeave);
			mnuVersion.MouseLeave += new EventHandler(Control_MouseLeave);
			ttbSearch.MouseLeave += new EventHandler(Control_MouseLeave);
			tbtSearch.MouseLeave += new EventHandler(Control_MouseLeave);
			// The panel controls close the leave block in the same order as in the enter block,
			// starting with cboFloor and ending with the five action buttons.
			cboFloor.MouseLeave += new EventHandler(Control_MouseLeave);
			chkUpDown.MouseLeave += new EventHandler(Control_MouseLeave);
			chkDrawRebar.MouseLeave += new EventHandler(Control_MouseLeave);
			rdoTop.MouseLeave += new EventHandler(Control_MouseLeave);
			rdoBottom.MouseLeave += new EventHandler(Control_MouseLeave);
			cboTop.MouseLeave += new EventHandler(Control_MouseLeave);
			cboBottom.MouseLeave += new EventHandler(Control_MouseLeave);
			rdoBaseLine.MouseLeave += new EventHandler(Control_MouseLeave);
			rdoSubLine.MouseLeave += new EventHandler(Control_MouseLeave);
			rdoColumn.MouseLeave += new EventHandler(Control_MouseLeave);
			rdoBeam.MouseLeave += new EventHandler(Control_MouseLeave);
			rdoWall.MouseLeave += new EventHandler(Control_MouseLeave);
			rdoSlab.MouseLeave += new EventHandler(Control_MouseLeave);
			rdoFooting.MouseLeave += new EventHandler(Control_MouseLeave);
			rdoPile.MouseLeave += new EventHandler(Control_MouseLeave);
			rdoText.MouseLeave += new EventHandler(Control_MouseLeave);
			btnAdd.MouseLeave += new EventHandler(Control_MouseLeave);
			btnEdit.MouseLeave += new EventHandler(Control_MouseLeave);
			btnMove.MouseLeave += new EventHandler(Control_MouseLeave);
			btnCopy.MouseLeave += new EventHandler(Control_MouseLeave);
			// btnDelete ends both hover blocks, and each block holds 130 subscriptions, one per
			// hovered item.
			btnDelete.MouseLeave += new EventHandler(Control_MouseLeave);
			// From here on, each subscription does real work; the two blocks above only cover
			// hovering.
			cboFloor.SelectedIndexChanged += new EventHandler(cboFloor_SelectedIndexChanged);
			// The floor combo, chkUpDown and chkDrawRebar each get a dedicated handler, and none
			// of them shares that handler with a menu item.
			chkUpDown.CheckedChanged += new EventHandler(chkUpDown_CheckedChanged);
			chkDrawRebar.CheckedChanged += new EventHandler(chkDrawRebar_CheckedChanged);
			// Both radio buttons raise CheckedChanged when the choice moves, once for the button
			// being cleared and once for the one being set. TopBottom_Changed therefore runs twice
			// per switch and must give the same result however many times it runs. The two combo
			// boxes share the same handler, so it also runs when either list changes.
			rdoTop.CheckedChanged += new EventHandler(TopBottom_Changed);
			rdoBottom.CheckedChanged += new EventHandler(TopBottom_Changed);
			// A SelectedIndexChanged from either list reaches the same method as the radio
			// changes, so the handler cannot tell from the event type alone whether the side or
			// the chosen value changed.
			cboTop.SelectedIndexChanged += new EventHandler(TopBottom_Changed);
			cboBottom.SelectedIndexChanged += new EventHandler(TopBottom_Changed);
			// A radio group raises CheckedChanged on both the old and the new button. Mode_Changed
			// sees each switch twice and should act only on the button whose Checked is now true.
			rdoBaseLine.CheckedChanged += new EventHandler(Mode_Changed);
			// Because all nine radios share this handler, adding a mode means adding a new rdo
			// line here and in both hover blocks.
			rdoSubLine.CheckedChanged += new EventHandler(Mode_Changed);
			rdoColumn.CheckedChanged += new EventHandler(Mode_Changed);
			rdoBeam.CheckedChanged += new EventHandler(Mode_Changed);
			rdoWall.CheckedChanged += new EventHandler(Mode_Changed);
			rdoSlab.CheckedChanged += new EventHandler(Mode_Changed);
			rdoFooting.CheckedChanged += new EventHandler(Mode_Changed);
			rdoPile.CheckedChanged += new EventHandler(Mode_Changed);
			rdoText.CheckedChanged += new EventHandler(Mode_Changed);
			// Each layer is reached two ways: the menu item raises Click and the check box raises
			// CheckedChanged. If the handler updates one control from the other, the check box's
			// CheckedChanged can fire again. The handler must tolerate that second call or guard
			// against it.
			mnuShowBaseLine.Click += new EventHandler(LayerStatus_Changed);
			// Twenty subscriptions in all: ten menu Clicks and ten check-box CheckedChanged
			// events, all going to LayerStatus_Changed. Sender is the only thing that tells the
			// handler which layer changed.
			chkBaseLine.CheckedChanged += new EventHandler(LayerStatus_Changed);
			mnuShowSubLine.Click += new EventHandler(LayerStatus_Changed);
			chkSubLine.CheckedChanged += new EventHandler(LayerStatus_Changed);
			mnuShowColumn.Click += new EventHandler(LayerStatus_Changed);
			chkColumn.CheckedChanged += new EventHandler(LayerStatus_Changed);
			mnuShowBeam.Click += new EventHandler(LayerStatus_Changed);
			chkBeam.CheckedChanged += new EventHandler(LayerStatus_Changed);
			mnuShowWall.Click += new EventHandler(LayerStatus_Changed);
			chkWall.CheckedChanged += new EventHandler(LayerStatus_Changed);
			mnuShowSlab.Click += new EventHandler(LayerStatus_Changed);
			chkSlab.CheckedChanged += new EventHandler(LayerStatus_Changed);
			mnuShowFooting.Click += new EventHandler(LayerStatus_Changed);
			chkFooting.CheckedChanged += new EventHandler(LayerStatus_Changed);
			mnuShowPile.Click += new EventHandler(LayerStatus_Changed);
			chkPile.CheckedChanged += new EventHandler(LayerStatus_Changed);
			mnuShowText.Click += new EventHandler(LayerStatus_Changed);
			chkText.CheckedChanged += new EventHandler(LayerStatus_Changed);
			mnuShowCode.Click += new EventHandler(LayerStatus_Changed);
			chkCode.CheckedChanged += new EventHandler(LayerStatus_Changed);
			// From here down, each menu item and its toolbar button share one Click handler, so
			// both paths always behave the same. Change the behaviour in the handler, not by
			// giving one control a separate subscription.
			mnuNew.Click += new EventHandler(mnuNew_Click);
			// A toolbar twin dropped from these Click lines would still get hover feedback,
			// because its MouseEnter and MouseLeave lines are separate, but clicking it would run
			// no handler.
			tbtNew.Click += new EventHandler(mnuNew_Click);
			mnuOpen.Click += new EventHandler(mnuOpen_Click);
			tbtOpen.Click += new EventHandler(mnuOpen_Click);
			mnuOpenStb.Click += new EventHandler(mnuOpenStb_Click);
			tbtOpenStb.Click += new EventHandler(mnuOpenStb_Click);
			mnuSave.Click += new EventHandler(mnuSave_Click);
			tbtSave.Click += new EventHandler(mnuSave_Click);
			mnuOverWrite.Click += new EventHandler(mnuOverWrite_Click);
			tbtOverWrite.Click += new EventHandler(mnuOverWrite_Click);
			mnuPrint.Click += new EventHandler(mnuPrint_Click);
			tbtPrint.Click += new EventHandler(mnuPrint_Click);
			mnuInfo.Click += new EventHandler(mnuInfo_Click);
			tbtInfo.Click += new EventHandler(mnuInfo_Click);
			// The next five commands exist only in the menu, matching their single entries in the
			// hover blocks.
			mnuGenerateBaseLines.Click += new EventHandler(mnuGenerateBaseLines_Click);
			mnuLicenseKey.Click += new EventHandler(mnuLicenseKey_Click);
			mnuConfig.Click += new EventHandler(mnuConfig_Click);
			mnuParameter.Click += new EventHandler(mnuParameter_Click);
			mnuEditFix.Click += new EventHandler(mnuEditFix_Click);
			// All three recent-file entries share one handler. It has to work out which file to
			// open from sender, so reordering or renaming these items affects which entry opens
			// which file.
			mnuRecentFile0.Click += new EventHandler(mnuRecentFile_Click);
			mnuRecentFile1.Click += new EventHandler(mnuRecentFile_Click);
			mnuRecentFile2.Click += new EventHandler(mnuRecentFile_Click);
			// mnuQuit is the only control wired to mnuQuit_Click. Closing the window from its
			// title bar goes through the form's own closing events, not this Click.
			mnuQuit.Click += new EventHandler(mnuQuit_Click);
			// The area and multi-select commands are attached to the tmn child items, not the tdb
			// parents, so a click on a parent runs no handler from this method.
			mnuAreaMove.Click += new EventHandler(mnuAreaMove_Click);
			tmnAreaMove.Click += new EventHandler(mnuAreaMove_Click);
			mnuAreaCopy.Click += new EventHandler(mnuAreaCopy_Click);
			tmnAreaCopy.Click += new EventHandler(mnuAreaCopy_Click);
			mnuAreaDelete.Click += new EventHandler(mnuAreaDelete_Click);
			tmnAreaDelete.Click += new EventHandler(mnuAreaDelete_Click);
			mnuMultiMove.Click += new EventHandler(mnuMultiMove_Click);
			tmnMultiMove.Click += new EventHandler(mnuMultiMove_Click);
			mnuMultiCopy.Click += new EventHandler(mnuMultiCopy_Click);
			tmnMultiCopy.Click += new EventHandler(mnuMultiCopy_Click);
			mnuMultiDelete.Click += new EventHandler(mnuMultiDelete_Click);
			tmnMultiDelete.Click += new EventHandler(mnuMultiDelete_Click);
			mnuStretch.Click += new EventHandler(mnuStretch_Click);
			tbtStretch.Click += new EventHandler(mnuStretch_Click);
			// Undo and Redo each share one handler between the menu item and the toolbar button,
			// like the other paired commands.
			mnuUndo.Click += new EventHandler(mnuUndo_Click);
			tbtUndo.Click += new EventHandler(mnuUndo_Click);
			mnuRedo.Click += new EventHandler(mnuRedo_Click);
			tbtRedo.Click += new EventHandler(mnuRedo_Click);
			// The two bar commands and the nine commands from SetFc to SetFix are menu-only, with
			// one handler each.
			mnuAddStructuralBar.Click += new EventHandler(mnuAddStructuralBar_Click);
			mnuAddNonStructuralBar.Click += new EventHandler(mnuAddNonStructuralBar_Click);
			mnuSetFc.Click += new EventHandler(mnuSetFc_Click);
			mnuSetStrength.Click += new EventHandler(mnuSetStrength_Click);
			mnuSetDepthCover.Click += new EventHandler(mnuSetDepthCover_Click);
			mnuSetThicknessAdd.Click += new EventHandler(mnuSetThicknessAdd_Click);
			mnuSetWallSide.Click += new EventHandler(mnuSetWallSide_Click);
			mnuChangeFloor.Click += new EventHandler(mnuChangeFloor_Click);
			mnuSectionList.Click += new EventHandler(mnuSectionList_Click);
			mnuNormalize.Click += new EventHandler(mnuNormalize_Click);
			mnuSetFix.Click += new EventHandler(mnuSetFix_Click);
			// The link labels reuse the menu handlers for showing or hiding all layers. Those
			// handlers must not assume sender is a menu item.
			mnuShowAll.Click += new EventHandler(mnuShowAll_Click);
			lnkCheckOn.Click += new EventHandler(mnuShowAll_Click);
			mnuHideAll.Click += new EventHandler(mnuHideAll_Click);
			lnkCheckOff.Click += new EventHandler(mnuHideAll_Click);
			// Sum and Drawing are toolbar-paired commands wired here, ahead of the measuring
			// commands.
			mnuSum.Click += new EventHandler(mnuSum_Click);
			tbtSum.Click += new EventHandler(mnuSum_Click);
			mnuDrawing.Click += new EventHandler(mnuDrawing_Click);
			tbtDrawing.Click += new EventHandler(mnuDrawing_Click);
			// Point-to-point, line-to-line, angle and area each have their own handler, and each
			// handler is shared by a mnu and a tmn item.
			mnuDistanceFromPtoP.Click += new EventHandler(mnuDistanceFromPtoP_Click);
			tmnDistanceFromPtoP.Click += new EventHandler(mnuDistanceFromPtoP_Click);
			mnuDistanceFromLtoL.Click += new EventHandler(mnuDistanceFromLtoL_Click);
			tmnDistanceFromLtoL.Click += new EventHandler(mnuDistanceFromLtoL_Click);
			mnuAngle.Click += new EventHandler(mnuAngle_Click);
			tmnAngle.Click += new EventHandler(mnuAngle_Click);
			mnuArea.Click += new EventHandler(mnuArea_Click);
			tmnArea.Click += new EventHandler(mnuArea_Click);
			// AreaZoom and DisplayAll are the only zoom commands clicked from here; mnuZoom and
			// tdbZoom stay hover-only.
			mnuAreaZoom.Click += new EventHandler(mnuAreaZoom_Click);
			tmnAreaZoom.Click += new EventHandler(mnuAreaZoom_Click);
			mnuDisplayAll.Click += new EventHandler(mnuDisplayAll_Click);
			tmnDisplayAll.Click += new EventHandler(mnuDisplayAll_Click);
			// Manual and Version have no toolbar twin, so each has a single Click line.
			mnuManual.Click += new EventHandler(mnuManual_Click);
			mnuVersion.Click += new EventHandler(mnuVersion_Click);
			// Here Elevation and 3D come after the help items, whereas in the hover blocks they
			// come before Drawing and Sum.
			mnuElevation.Click += new EventHandler(mnuElevation_Click);
			tbtElevation.Click += new EventHandler(mnuElevation_Click);
			mnu3D.Click += new EventHandler(mnu3D_Click);
			tbt3D.Click += new EventHandler(mnu3D_Click);
			// tbtSearch is the only toolbar button in this method with no menu twin.
			tbtSearch.Click += new EventHandler(tbtSearch_Click);
			// Unlike the paired commands above, each of these five panel buttons has a handler of
			// its own that no other control shares.
			btnAdd.Click += new EventHandler(btnAdd_Click);
			btnEdit.Click += new EventHandler(btnEdit_Click);
			btnMove.Click += new EventHandler(btnMove_Click);
			btnCopy.Click += new EventHandler(btnCopy_Click);
			btnDelete.Click += new EventHandler(btnDelete_Click);
			// The wheel is subscribed on the form rather than on the canvas, so the handler
			// receives wheel input while the form has focus.
			this.MouseWheel += new MouseEventHandler(frmDesigner_MouseWheel);
			// The timer handler is attached here, but tm only raises Tick while it is enabled.
			tm.Tick += new EventHandler(tm_Tick);
			// PrintPage runs once per printed page for each print job started on pd.
			pd.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(pd_PrintPage);
			// The drawing panel reports mouse input and its own custom events. Those events are
			// typed with delegates declared on DrawingPanel, so changing a delegate's signature
			// there means changing the matching handler here.
			dp.MouseMove += new MouseEventHandler(dp_MouseMove);
			// MouseMove and MouseUp are subscribed on dp rather than on the form, so the locations
			// in their MouseEventArgs are in panel coordinates.
			dp.MouseUp += new MouseEventHandler(dp_MouseUp);
			// These two events let the form refresh the enabled state of Undo and Redo whenever
			// the panel's stacks change.
			dp.UndoStackChanged += new EventHandler(dp_UndoStackChanged);
			// Undo and Redo are reported by separate events, so a change to one stack runs only
			// its own handler.
			dp.RedoStackChanged += new EventHandler(dp_RedoStackChanged);
			// Raised by the panel when a distance, angle or area measurement completes.
			dp.FinishMeasuring += new DrawingPanel.FinishMeasuringEventHandler(dp_FinishMeasuring);
			// dp_MouseClick takes the standard MouseEventHandler signature, while the drawn and
			// selected events below use the panel's own delegate types.
			dp.MouseClick += new MouseEventHandler(dp_MouseClick);
			// The drawn and selected events split by geometry: point, line, rectangle or polygon.
			// Which element type gets created from each shape is decided in the handlers according
			// to the current mode.
			dp.BaseLineSelected += new DrawingPanel.ObjectSelectedEventHandler(dp_BaseLineSelected);
			// BaseLineSelected shares the ObjectSelectedEventHandler delegate with PointSelected,
			// LineSelected, PolygonSelected and ObjectSelected, so those five handlers take the
			// same parameters.
			dp.PointDrawn += new DrawingPanel.ObjectDrawnEventHandler(dp_PointDrawn);
			// The four drawn events all use ObjectDrawnEventHandler, so their handlers share one
			// signature. RectangleDrawn has no selected counterpart in this list.
			dp.LineDrawn += new DrawingPanel.ObjectDrawnEventHandler(dp_LineDrawn);
			dp.RectangleDrawn += new DrawingPanel.ObjectDrawnEventHandler(dp_RectangleDrawn);
			dp.PolygonDrawn += new DrawingPanel.ObjectDrawnEventHandler(dp_PolygonDrawn);
			dp.PointSelected += new DrawingPanel.ObjectSelectedEventHandler(dp_PointSelected);
			dp.LineSelected += new DrawingPanel.ObjectSelectedEventHandler(dp_LineSelected);
			dp.PolygonSelected += new DrawingPanel.ObjectSelectedEventHandler(dp_PolygonSelected);
			// ObjectSelected is wired alongside the shape-specific selected events; which of them
			// the panel raises for a given pick is not decided in this method.
			dp.ObjectSelected += new DrawingPanel.ObjectSelectedEventHandler(dp_ObjectSelected);
			// Paint is subscribed last, so by the time the panel first paints, all the other
			// handlers are already attached.
			dp.Paint += new PaintEventHandler(dp_Paint);
		}
	}
}
