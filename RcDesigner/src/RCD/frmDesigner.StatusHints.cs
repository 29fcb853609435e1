/*
 * Shows a one-line hint while the pointer is over a menu item, toolbar item or form control, and
 * clears it when the pointer leaves. Control_MouseEnter takes the sender's Name, matches it
 * against nameof constants of the form's fields, and writes the matching fixed text to sl.Text.
 * Control_MouseLeave then empties sl.Text, so the two handlers work as a pair on shared display
 * state. Many cases group a menu entry with its toolbar or on-form counterpart so both show the
 * same wording. A few hints read live state at the moment of entry: chkUpDown.Checked and the rdo
 * layer selection.
 */
using System;
using System.Windows.Forms;
using System.Media;
using System.Diagnostics.Eventing.Reader;

namespace RCD
{
    public partial class frmDesigner : Form
    {
        #region Method

        #region Form

        /// <summary>
        /// Serves both Control and ToolStripItem senders, because ToolStripItem does not derive
        /// from Control in WinForms and has its own Name property.
        /// </summary>
        private void Control_MouseEnter(object sender, EventArgs e)
        {
            // Any exception raised while the hint is resolved is swallowed by the empty catch
            // below, so the event never fails back to its source; in that case sl.Text keeps
            // whatever it held before.
            try
            {
                // This initial value is overwritten on the next lines unless an exception
                // interrupts them, so the switch never sees it on the normal path.
                string name = string.Empty;

                // The as casts yield null instead of throwing, so at most one of ctl and tsi is
                // non-null for a given sender.
                Control ctl = sender as Control;
                ToolStripItem tsi = sender as ToolStripItem;

                // Control takes precedence. If the sender is neither type, tsi is null, reading
                // Name throws, and control jumps to the catch without changing sl.Text.
                if (ctl != null) name = ctl.Name; else name = tsi.Name;

                // nameof gives the field identifier at compile time, while name is the runtime
                // Name property. A case matches only while the two agree, as the WinForms designer
                // sets them. A renamed field updates its case automatically, but a Name changed at
                // runtime falls through to default.
                switch (name)
                {
                    // Stacked labels let the menu entry and its toolbar button share one text.
                    // Keeping them in one case means a wording change applies to both.
                    case nameof(mnuNew):
                    case nameof(tbtNew):
                        sl.Text = "ｶﾚﾝﾄﾃﾞｰﾀをｸﾘｱして新規ﾃﾞｰﾀを作成します。";
                        break;

                    case nameof(mnuOpen):
                    case nameof(tbtOpen):
                        sl.Text = "既存ﾃﾞｰﾀを開きます。";
                        break;

                    case nameof(mnuOpenStb):
                    case nameof(tbtOpenStb):
                        sl.Text = "ST-Bridgeﾃﾞｰﾀをｲﾝﾎﾟｰﾄします。";
                        break;

                    case nameof(mnuSave):
                    case nameof(tbtSave):
                        sl.Text = "ﾃﾞｰﾀに名前を付けて保存します。";
                        break;

                    case nameof(mnuOverWrite):
                    case nameof(tbtOverWrite):
                        sl.Text = "ﾃﾞｰﾀを上書きします。";
                        break;

                    case nameof(mnuPrint):
                    case nameof(tbtPrint):
                        sl.Text = "表示されているﾃﾞｰﾀを印刷します。";
                        break;

                    case nameof(mnuInfo):
                    case nameof(tbtInfo):
                        sl.Text = "物件情報を設定します。";
                        break;

                    // From here through mnuEditFix, each entry has its own case with no paired
                    // counterpart, so its text appears only for that menu item.
                    case nameof(mnuGenerateBaseLines):
                        sl.Text = "等ﾋﾟｯﾁの通り芯を自動生成します。";
                        break;

                    case nameof(mnuLicenseKey):
                        sl.Text = "ﾗｲｾﾝｽｷｰの入力を行います。";
                        break;

                    case nameof(mnuConfig):
                        sl.Text = "初期設定を行います。";
                        break;

                    case nameof(mnuParameter):
                        sl.Text = "各種ﾊﾟﾗﾒｰﾀの設定を行います。";
                        break;

                    case nameof(mnuEditFix):
                        sl.Text = "定着設定ﾌｧｲﾙの編集を行います。";
                        break;

                    // All three recent-file entries show the same generic text. The hint does not
                    // name the file behind the entry that was entered.
                    case nameof(mnuRecentFile0):
                    case nameof(mnuRecentFile1):
                    case nameof(mnuRecentFile2):
                        sl.Text = "最近使用したﾌｧｲﾙを開きます。";
                        break;

                    case nameof(mnuQuit):
                        sl.Text = "ｱﾌﾟﾘｹｰｼｮﾝを終了します。";
                        break;

                    // The parent entries tdbSelectArea and mnuSelectArea carry the combined
                    // move/copy/delete text. The child entries in the next three cases carry the
                    // wording for a single operation. The multi-select group below follows the
                    // same layout.
                    case nameof(mnuSelectArea):
                    case nameof(tdbSelectArea):
                        sl.Text = "ｴﾘｱ選択によるｵﾌﾞｼﾞｪｸﾄの移動, 複写, 削除を行います。";
                        break;

                    case nameof(mnuAreaMove):
                    case nameof(tmnAreaMove):
                        sl.Text = "ｴﾘｱ選択によるｵﾌﾞｼﾞｪｸﾄの移動を行います。";
                        break;

                    case nameof(mnuAreaCopy):
                    case nameof(tmnAreaCopy):
                        sl.Text = "ｴﾘｱ選択によるｵﾌﾞｼﾞｪｸﾄの複写を行います。";
                        break;

                    case nameof(mnuAreaDelete):
                    case nameof(tmnAreaDelete):
                        sl.Text = "ｴﾘｱ選択によるｵﾌﾞｼﾞｪｸﾄの削除を行います。";
                        break;

                    case nameof(mnuSelectMulti):
                    case nameof(tdbSelectMulti):
                        sl.Text = "複数選択によるｵﾌﾞｼﾞｪｸﾄの移動, 複写, 削除を行います。";
                        break;

                    case nameof(mnuMultiMove):
                    case nameof(tmnMultiMove):
                        sl.Text = "複数選択によるｵﾌﾞｼﾞｪｸﾄの移動を行います。";
                        break;

                    case nameof(mnuMultiCopy):
                    case nameof(tmnMultiCopy):
                        sl.Text = "複数選択によるｵﾌﾞｼﾞｪｸﾄの複写を行います。";
                        break;

                    case nameof(mnuMultiDelete):
                    case nameof(tmnMultiDelete):
                        sl.Text = "複数選択によるｵﾌﾞｼﾞｪｸﾄの削除を行います。";
                        break;

                    // Stretch pairs a menu item with a toolbar button like the file commands
                    // above. It is listed with the editing commands rather than the selection
                    // groups.
                    case nameof(mnuStretch):
                    case nameof(tbtStretch):
                        sl.Text = "ｵﾌﾞｼﾞｪｸﾄのｽﾄﾚｯﾁ(頂点移動)を実行します。";
                        break;

                    case nameof(mnuUndo):
                    case nameof(tbtUndo):
                        sl.Text = "操作を元に戻します。";
                        break;

                    case nameof(mnuRedo):
                    case nameof(tbtRedo):
                        sl.Text = "元に戻した操作をやり直します。";
                        break;

                    // Show-all and hide-all pair menu entries with lnkCheckOn and lnkCheckOff.
                    // Those on-form senders resolve through the Control branch above, while the
                    // menu side resolves through ToolStripItem.
                    case nameof(mnuShowAll):
                    case nameof(lnkCheckOn):
                        sl.Text = "全ﾚｲﾔのｵﾌﾞｼﾞｪｸﾄを表示します。";
                        break;

                    case nameof(mnuHideAll):
                    case nameof(lnkCheckOff):
                        sl.Text = "全ﾚｲﾔのｵﾌﾞｼﾞｪｸﾄを非表示にします。";
                        break;

                    // Each layer toggle pairs a menu entry with the field of the same suffix. The
                    // ten cases through chkCode follow one template that differs only in the layer
                    // word.
                    case nameof(mnuShowBaseLine):
                    case nameof(chkBaseLine):
                        sl.Text = "通り芯ﾚｲﾔの表示・非表示を切り替えます。";
                        break;

                    case nameof(mnuShowSubLine):
                    case nameof(chkSubLine):
                        sl.Text = "補助線ﾚｲﾔの表示・非表示を切り替えます。";
                        break;

                    case nameof(mnuShowColumn):
                    case nameof(chkColumn):
                        sl.Text = "柱ﾚｲﾔの表示・非表示を切り替えます。";
                        break;

                    case nameof(mnuShowBeam):
                    case nameof(chkBeam):
                        sl.Text = "梁ﾚｲﾔの表示・非表示を切り替えます。";
                        break;

                    case nameof(mnuShowWall):
                    case nameof(chkWall):
                        sl.Text = "壁ﾚｲﾔの表示・非表示を切り替えます。";
                        break;

                    case nameof(mnuShowSlab):
                    case nameof(chkSlab):
                        sl.Text = "ｽﾗﾌﾞﾚｲﾔの表示・非表示を切り替えます。";
                        break;

                    case nameof(mnuShowFooting):
                    case nameof(chkFooting):
                        sl.Text = "基礎ﾚｲﾔの表示・非表示を切り替えます。";
                        break;

                    case nameof(mnuShowPile):
                    case nameof(chkPile):
                        sl.Text = "杭ﾚｲﾔの表示・非表示を切り替えます。";
                        break;

                    case nameof(mnuShowText):
                    case nameof(chkText):
                        sl.Text = "ﾃｷｽﾄﾚｲﾔの表示・非表示を切り替えます。";
                        break;

                    case nameof(mnuShowCode):
                    case nameof(chkCode):
                        sl.Text = "符号ﾚｲﾔの表示・非表示を切り替えます。";
                        break;

                    // The bulk-setting entries from here to mnuSetFix are menu-only. Like
                    // mnuGenerateBaseLines, they have no toolbar counterpart in this switch.
                    case nameof(mnuAddBar):
                        sl.Text = "構造筋, 非構造筋を一括配置します。";
                        break;

                    case nameof(mnuAddStructuralBar):
                        sl.Text = "主筋・せん断補強筋等の構造筋を一括配置します。";
                        break;

                    case nameof(mnuAddNonStructuralBar):
                        sl.Text = "腹筋・巾止筋・開口補強筋等の非構造筋を一括配置します。";
                        break;

                    case nameof(mnuSetFc):
                        sl.Text = "ｺﾝｸﾘｰﾄの設計基準強度Fcを一括設定します。";
                        break;

                    case nameof(mnuSetStrength):
                        sl.Text = "鉄筋の鋼種を一括設定します。";
                        break;

                    case nameof(mnuSetDepthCover):
                        sl.Text = "かぶりを一括設定します。";
                        break;

                    case nameof(mnuSetThicknessAdd):
                        sl.Text = "ふかしを一括設定します。";
                        break;

                    case nameof(mnuSetWallSide):
                        sl.Text = "壁の内外を設定します。";
                        break;

                    case nameof(mnuChangeFloor):
                        sl.Text = "ｵﾌﾞｼﾞｪｸﾄの所属階(ﾚｲﾔ)を変更します。";
                        break;

                    case nameof(mnuSectionList):
                        sl.Text = "部材の断面を追加・編集します。";
                        break;

                    case nameof(mnuNormalize):
                        sl.Text = "正規化を実行します。";
                        break;

                    case nameof(mnuSetFix):
                        sl.Text = "定着を設定します。";
                        break;

                    // The view and output commands return to menu/toolbar pairs, so both surfaces
                    // show identical text.
                    case nameof(mnuElevation):
                    case nameof(tbtElevation):
                        sl.Text = "立面を表示します。";
                        break;

                    case nameof(mnu3D):
                    case nameof(tbt3D):
                        sl.Text = "3D表示します。";
                        break;

                    case nameof(mnuDrawing):
                    case nameof(tbtDrawing):
                        sl.Text = "配筋図(DXF)を出力します。";
                        break;

                    case nameof(mnuSum):
                    case nameof(tbtSum):
                        sl.Text = "ｺﾝｸﾘｰﾄ・鉄筋を集計します。";
                        break;

                    // The measuring hints state the unit each tool reports in the text itself: mm
                    // for distances, deg for angles and m2 for area. The parent tdbMeasure case
                    // lists all four tools.
                    case nameof(mnuMeasure):
                    case nameof(tdbMeasure):
                        sl.Text = "2点間距離, 2線間距離, 2線間角度, 面積を計測します。";
                        break;

                    case nameof(mnuDistanceFromPtoP):
                    case nameof(tmnDistanceFromPtoP):
                        sl.Text = "指定した2点間の距離(mm)を計測します。";
                        break;

                    case nameof(mnuDistanceFromLtoL):
                    case nameof(tmnDistanceFromLtoL):
                        sl.Text = "指定した2線間の距離(mm)を計測します。";
                        break;

                    case nameof(mnuAngle):
                    case nameof(tmnAngle):
                        sl.Text = "指定した2線間の角度(deg)を計測します。";
                        break;

                    case nameof(mnuArea):
                    case nameof(tmnArea):
                        sl.Text = "多角形の面積(m2)を計測します。";
                        break;

                    // The zoom group uses the same parent/child layout as the selection groups.
                    // tdbZoom carries the general text and the tmn entries carry the specific
                    // action.
                    case nameof(mnuZoom):
                    case nameof(tdbZoom):
                        sl.Text = "画面表示を拡大・縮小します。";
                        break;

                    case nameof(mnuAreaZoom):
                    case nameof(tmnAreaZoom):
                        sl.Text = "指定したｴﾘｱを拡大します。";
                        break;

                    case nameof(mnuDisplayAll):
                    case nameof(tmnDisplayAll):
                        sl.Text = "全画面表示に戻ります。";
                        break;

                    case nameof(mnuManual):
                        sl.Text = "操作ﾏﾆｭｱﾙを表示します。";
                        break;

                    case nameof(mnuVersion):
                        sl.Text = "ｱﾌﾟﾘｹｰｼｮﾝのﾊﾞｰｼﾞｮﾝ情報を表示します。";
                        break;

                    // ttbSearch and tbtSearch get different texts, one for entering the search
                    // term and one for running the search, rather than sharing a case.
                    case nameof(ttbSearch):
                        sl.Text = "検索したい部材符号を入力します。";
                        break;

                    case nameof(tbtSearch):
                        sl.Text = "検索を実行します。";
                        break;

                    case nameof(cboFloor):
                        sl.Text = "階を選択します。";
                        break;

                    // The text is chosen from Checked at the moment the pointer enters. For
                    // example, with Checked true the first string is shown, with false the second.
                    // Toggling the control while the pointer stays over it does not refresh the
                    // hint, because only MouseEnter sets it.
                    case nameof(chkUpDown):
                        if (chkUpDown.Checked) sl.Text = "見下げ表示する場合、ｸﾘｯｸします。"; else sl.Text = "見上げ表示する場合、ｸﾘｯｸします。";
                        break;

                    case nameof(chkDrawRebar):
                        sl.Text = "配筋を表示する場合、ﾁｪｯｸします。";
                        break;

                    // rdoTop and rdoBottom, and cboTop and cboBottom in the next cases, each have
                    // their own fixed text, independent of which one is currently selected.
                    case nameof(rdoTop):
                        sl.Text = "梁・ｽﾗﾌﾞの上端筋を表示します。";
                        break;

                    case nameof(rdoBottom):
                        sl.Text = "梁・ｽﾗﾌﾞの下端筋を表示します。";
                        break;

                    case nameof(cboTop):
                        sl.Text = "梁上端筋の表示段を選択します。";
                        break;

                    case nameof(cboBottom):
                        sl.Text = "梁下端筋の表示段を選択します。";
                        break;

                    // These nine rdo fields are the same ones tested in the btnAdd through
                    // btnDelete chains below. Their Checked state decides the wording of those
                    // five buttons.
                    case nameof(rdoBaseLine):
                        sl.Text = "通り芯ﾚｲﾔを選択します。";
                        break;

                    case nameof(rdoSubLine):
                        sl.Text = "補助線ﾚｲﾔを選択します。";
                        break;

                    case nameof(rdoColumn):
                        sl.Text = "柱ﾚｲﾔを選択します。";
                        break;

                    case nameof(rdoBeam):
                        sl.Text = "梁ﾚｲﾔを選択します。";
                        break;

                    case nameof(rdoWall):
                        sl.Text = "壁ﾚｲﾔを選択します。";
                        break;

                    case nameof(rdoSlab):
                        sl.Text = "ｽﾗﾌﾞﾚｲﾔを選択します。";
                        break;

                    case nameof(rdoFooting):
                        sl.Text = "基礎ﾚｲﾔを選択します。";
                        break;

                    case nameof(rdoPile):
                        sl.Text = "杭ﾚｲﾔを選択します。";
                        break;

                    case nameof(rdoText):
                        sl.Text = "ﾃｷｽﾄﾚｲﾔを選択します。";
                        break;

                    // The checks run in a fixed order and the first Checked field wins. For
                    // example, with rdoBeam checked the beam text is set. If none of the nine is
                    // checked, no branch runs and sl.Text keeps its previous value instead of
                    // being cleared.
                    case nameof(btnAdd):
                        if (rdoBaseLine.Checked) sl.Text = "通り芯を追加します。";
                        else if (rdoSubLine.Checked) sl.Text = "補助線を追加します。";
                        else if (rdoColumn.Checked) sl.Text = "柱を追加します。";
                        else if (rdoBeam.Checked) sl.Text = "梁を追加します。";
                        else if (rdoWall.Checked) sl.Text = "壁を追加します。";
                        else if (rdoSlab.Checked) sl.Text = "ｽﾗﾌﾞを追加します。";
                        else if (rdoFooting.Checked) sl.Text = "基礎を追加します。";
                        else if (rdoPile.Checked) sl.Text = "杭を追加します。";
                        else if (rdoText.Checked) sl.Text = "ﾃｷｽﾄを追加します。";
                        break;

                    // Uses the same nine-field order as btnAdd with a different verb. Adding a
                    // layer means extending all five button chains, or that layer's buttons fall
                    // through with no text change.
                    case nameof(btnEdit):
                        if (rdoBaseLine.Checked) sl.Text = "通り芯を編集します。";
                        else if (rdoSubLine.Checked) sl.Text = "補助線を編集します。";
                        else if (rdoColumn.Checked) sl.Text = "柱を編集します。";
                        else if (rdoBeam.Checked) sl.Text = "梁を編集します。";
                        else if (rdoWall.Checked) sl.Text = "壁を編集します。";
                        else if (rdoSlab.Checked) sl.Text = "ｽﾗﾌﾞを編集します。";
                        else if (rdoFooting.Checked) sl.Text = "基礎を編集します。";
                        else if (rdoPile.Checked) sl.Text = "杭を編集します。";
                        else if (rdoText.Checked) sl.Text = "ﾃｷｽﾄを編集します。";
                        break;

                    // Same chain again for btnMove. A layer checked here but missing from the
                    // chain would leave the earlier hint in place.
                    case nameof(btnMove):
                        if (rdoBaseLine.Checked) sl.Text = "通り芯を移動します。";
                        else if (rdoSubLine.Checked) sl.Text = "補助線を移動します。";
                        else if (rdoColumn.Checked) sl.Text = "柱を移動します。";
                        else if (rdoBeam.Checked) sl.Text = "梁を移動します。";
                        else if (rdoWall.Checked) sl.Text = "壁を移動します。";
                        else if (rdoSlab.Checked) sl.Text = "ｽﾗﾌﾞを移動します。";
                        else if (rdoFooting.Checked) sl.Text = "基礎を移動します。";
                        else if (rdoPile.Checked) sl.Text = "杭を移動します。";
                        else if (rdoText.Checked) sl.Text = "ﾃｷｽﾄを移動します。";
                        break;

                    // Same chain for btnCopy, evaluated at entry time. Switching the layer while
                    // the pointer stays over the button does not update the text.
                    case nameof(btnCopy):
                        if (rdoBaseLine.Checked) sl.Text = "通り芯を複写します。";
                        else if (rdoSubLine.Checked) sl.Text = "補助線を複写します。";
                        else if (rdoColumn.Checked) sl.Text = "柱を複写します。";
                        else if (rdoBeam.Checked) sl.Text = "梁を複写します。";
                        else if (rdoWall.Checked) sl.Text = "壁を複写します。";
                        else if (rdoSlab.Checked) sl.Text = "ｽﾗﾌﾞを複写します。";
                        else if (rdoFooting.Checked) sl.Text = "基礎を複写します。";
                        else if (rdoPile.Checked) sl.Text = "杭を複写します。";
                        else if (rdoText.Checked) sl.Text = "ﾃｷｽﾄを複写します。";
                        break;

                    // Same chain for btnDelete, the last of the five layer-dependent buttons.
                    case nameof(btnDelete):
                        if (rdoBaseLine.Checked) sl.Text = "通り芯を削除します。";
                        else if (rdoSubLine.Checked) sl.Text = "補助線を削除します。";
                        else if (rdoColumn.Checked) sl.Text = "柱を削除します。";
                        else if (rdoBeam.Checked) sl.Text = "梁を削除します。";
                        else if (rdoWall.Checked) sl.Text = "壁を削除します。";
                        else if (rdoSlab.Checked) sl.Text = "ｽﾗﾌﾞを削除します。";
                        else if (rdoFooting.Checked) sl.Text = "基礎を削除します。";
                        else if (rdoPile.Checked) sl.Text = "杭を削除します。";
                        else if (rdoText.Checked) sl.Text = "ﾃｷｽﾄを削除します。";
                        break;

                    // Any name not listed, including an empty Name, clears sl.Text. An unknown
                    // sender therefore never inherits the hint left by the previously entered
                    // control.
                    default:
                        sl.Text = string.Empty;
                        break;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Clears the text for every sender, without inspecting it and without a try block. Leaving
        /// any wired control removes the hint, whatever MouseEnter set.
        /// </summary>
        private void Control_MouseLeave(object sender, EventArgs e)
        {
            sl.Text = string.Empty;
        }
        #endregion

        #endregion
    }
}
