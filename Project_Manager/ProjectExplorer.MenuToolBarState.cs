/*
 * Recomputes which main-menu (MN_), project-menu (PM_) and toolbar (PMT_) items are enabled, based
 * on the current selection: a tree node at root, project or file level, an item in the list view,
 * or nothing selected in the list view. In each case it compares the project's stored version
 * string (ProjectInfo.OfficeIntVer) with the running one (OfficeVer.Version) and allows fewer
 * actions when they differ. Whether paste is offered comes from the shared Info array, whose first
 * entry names a CutOrCopy member, together with the HasPasted flag. The method also writes the
 * status label. It reads treeView1, SelProjNode, listViewEx1 and CurrentNodeLeve, so these must
 * already reflect the new selection when it is called.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DataStruct;

namespace Project_Manager
{
	/// <summary>
	/// ProjectExplorer Main form
	/// </summary>
	public partial class ProjectExplorer : System.Windows.Forms.Form
    {
        // set MenuitemsWhets

        private void MenuToolBarItemSeting(SelectedType SType)
         {
            // The empty catch below swallows every exception in the body. A throw partway through,
            // for example from Enum.Parse or a Tag that is not a ProjectInfo, ends the update.
            // Items assigned before the throw keep their new values and the rest keep their old
            // ones.
            try
            {
                 // Each branch assigns only the items it names. Any item a branch leaves out keeps
                 // the value it had after the previous call, so the visible state can depend on
                 // the earlier selection as well as the current one.
                 switch(SType)
                 {
                     // For a tree selection, the node's Level picks the rules: 0 is the root, 1 is
                     // a project node whose Tag holds a ProjectInfo, and 2 is a node under a
                     // project.
                     case SelectedType.TreeNode:
                         // With no node selected, importing a project is the only action left
                         // available.
                         if(this.treeView1.SelectedNode == null)
                         {
                            // A chained assignment: false flows right to left through all sixteen
                            // items listed, so every one ends up disabled, PM_ImportProject
                            // included.
                            this.MN_Open.Enabled = this.MN_Export.Enabled = 
                            this.MN_Paste.Enabled = this.MN_Rename.Enabled = this.MN_Delete.Enabled = this.MN_Copy.Enabled = 
                            this.MN_Cut.Enabled = this.PM_ImportFile.Enabled =
                            this.PM_ImportProject.Enabled = this.PM_NewFile.Enabled = this.PM_NewProject.Enabled =
                            this.PMT_Copy.Enabled = this.PMT_Cut.Enabled = this.PMT_New.Enabled = this.PMT_Paste.Enabled = this.PMT_Open.Enabled = false;
                            // Must follow the chained assignment, which has just switched
                            // PM_ImportProject off together with the others.
                            this.PM_ImportProject.Enabled =  true;
                            // Returning here skips the Level tests below, which would read Level
                            // from the null SelectedNode.
                            return;
                         }
                         // At the root, open, rename, delete, copy and cut are off. Creating or
                         // importing a project stays on.
                         if(this.treeView1.SelectedNode.Level == 0)
                         {
                             this.MN_Open.Enabled = false;
                             // The export menu stays enabled, but all three PM_Ex export entries
                             // are switched off at the root.
                             this.MN_Export.Enabled = true;
                             this.PM_ExProject.Enabled = false;
                             this.PM_ExportFiles.Enabled = false;
                             this.PM_ExportFile.Enabled = false;
                             this.MN_Rename.Enabled = this.MN_Delete.Enabled = this.MN_Copy.Enabled = 
                             this.MN_Cut.Enabled = false;
                            
                            
                             // Import stays available at the root, but only for whole projects;
                             // PM_ImportFile is turned off.
                             this.MN_Import.Enabled = true;
                             this.PM_ImportFile.Enabled = false;
                             this.PM_ImportProject.Enabled = this.PM_NewProject.Enabled = true;
                             this.PM_NewFile.Enabled =   false;
                             this.PMT_Copy.Enabled = this.PMT_Cut.Enabled  = this.PMT_Open.Enabled = false;
                             // The toolbar New button is on here, matching PM_NewProject, while
                             // toolbar copy, cut and open are off.
                             this.PMT_New.Enabled = true;
							 // Paste at the root is offered only when Info[0] names CopyProject. A
							 // null or empty Info turns both paste items off.
							 if(this.Info!=null && this.Info.Length>0)
                             {
                                 // An Info[0] containing a backslash is not parsed as a CutOrCopy
                                 // name. In this root branch the paste items then keep whatever
                                 // state they already had.
                                 if(!this.Info[0].Contains(@"\"))
                                 {
                                     // Enum.Parse is called with ignoreCase true, so any casing is
                                     // accepted; for example "copyproject" yields CopyProject. A
                                     // string that names no CutOrCopy member throws
                                     // ArgumentException, which the outer catch swallows.
                                     CutOrCopy cc = (CutOrCopy)Enum.Parse(typeof(CutOrCopy), this.Info[0], true);
                                     if(cc == CutOrCopy.CopyProject)
                                     {
                                         // A copied project can be pasted at the root.
                                         this.MN_Paste.Enabled = true;
                                         this.PMT_Paste.Enabled = true;
                                     }
                                     else
                                     {
                                         // Copy, Cut and every other member except CopyProject
                                         // leave paste off at the root.
                                         this.MN_Paste.Enabled = false;
                                         this.PMT_Paste.Enabled = false;
                                     }
                                 }
                             }
                             else
                             {
                                 this.MN_Paste.Enabled = false;
                                 this.PMT_Paste.Enabled = false;
                             }
                             // Clears the status label, since the root has no project name to
                             // show.
                             this.StatusLab.Text = "";
                         }
                         // This is a plain if, not else-if, so a Level 0 node also reaches this
                         // test. It fails, the Level 2 else-if fails too, and the root case ends
                         // at the break.
                         if(this.treeView1.SelectedNode.Level == 1)
                         {
                             // A Tag that is not a ProjectInfo gives null. In that case every item
                             // update below is skipped and only the status label is written.
                             ProjectInfo Pinfo = this.treeView1.SelectedNode.Tag as ProjectInfo;
                             // OfficeIntVer is compared as a string with
                             // OfficeVer.Version.ToString(). An exact match goes to the
                             // full-permission else branch; any difference goes to the restricted
                             // branch. An enum's ToString returns the member name, so
                             // OfficeVersion.Office2007.ToString() is the same text as the literal
                             // "Office2007" used next to it.
                             if(Pinfo != null)
                             {
                                 // 比较是否一个版本
                                 if(Pinfo.OfficeIntVer != OfficeVer.Version.ToString())
                                 {
                                     // 比较版本 2.0 -> 2.5
                                     if(Pinfo.OfficeIntVer.Contains(OfficeVersion.Office2007.ToString()) ||
                                         (!OfficeVer.Version.ToString().Contains("Office2007") &&
                                         Pinfo.OfficeIntVer.Contains("Office2003")))
                                     {
                                         // Open is off when the project string contains
                                         // Office2007, or when the running version lacks
                                         // Office2007 and the project string contains Office2003.
                                         // For example, a project marked Office2003 under a
                                         // running Office2000 ends up here.
                                         this.MN_Open.Enabled = false;
                                         this.PMT_Open.Enabled = false;
                                     }
                                     else
                                     {
                                         // Reached by the other mismatches. For example, a project
                                         // marked Office2000 under a running Office2002 contains
                                         // neither Office2007 nor Office2003, so it can still be
                                         // opened.
                                         this.MN_Open.Enabled = true;
                                         this.PMT_Open.Enabled = true;
                                     }
                                     
                                     // For any version mismatch, export, rename, delete and import
                                     // stay on; only the test below decides the remaining items.
                                     this.MN_Export.Enabled = true;
                                    
                                     this.MN_Rename.Enabled = true;
                                     
                                     this.MN_Delete.Enabled = true;
                                     this.MN_Import.Enabled = true;
                                     // The restricted set applies when any of four clauses holds:
                                     // the project string has Office2007; the running version has
                                     // Office2007; the running version lacks Office2007 and the
                                     // project has Office2003; or the running version has
                                     // Office2003 and the project lacks Office2007. Tracing a
                                     // project marked Office2000 under a running Office2002: all
                                     // four clauses are false, so the else branch keeps copy, new
                                     // file and import file on.
                                     if(Pinfo.OfficeIntVer.Contains(OfficeVersion.Office2007.ToString()) ||
                                         OfficeVer.Version.ToString().Contains(OfficeVersion.Office2007.ToString()) ||
                                         (!OfficeVer.Version.ToString().Contains("Office2007") &&
                                         Pinfo.OfficeIntVer.Contains("Office2003"))
                                         || (OfficeVer.Version.ToString().Contains("Office2003") &&
                                         !Pinfo.OfficeIntVer.Contains("Office2007"))
                                         )
                                     {
                                         // Chained assignment that turns off the copy, new, import
                                         // and paste items. PM_ExProject is the one project
                                         // operation left on.
                                         this.MN_Copy.Enabled = 
                                         this.PM_ImportProject.Enabled = this.PM_ImportFile.Enabled = this.PM_NewFile.Enabled = 
                                         this.MN_Paste.Enabled = this.PMT_Paste.Enabled = 
                                         this.PMT_New.Enabled = this.PMT_Copy.Enabled = this.PMT_Cut.Enabled = 
                                         this.PM_NewFile.Enabled = this.PM_NewProject.Enabled = false;
                                         // Project Operate
                                         this.PM_ExProject.Enabled = true;
                                         // At a project node, single-file and multi-file export
                                         // stay off in this restricted case; only whole-project
                                         // export is allowed.
                                         this.PM_ExportFile.Enabled = false;
                                         this.PM_ExportFiles.Enabled = false;
                                     }
                                     else
                                     {
                                         // Both clauses of the Open test above are also clauses of
                                         // the test at this branch's if. So reaching this else
                                         // means Open was enabled there.
                                         this.MN_Copy.Enabled = true;
                                         this.MN_Cut.Enabled = false;
                                         // Project Operate
                                         this.PM_ExportFiles.Enabled = true;
                                         // Project-level exports are on, single-file export is
                                         // off, and importing or creating files inside the project
                                         // is allowed.
                                         this.PM_ExProject.Enabled = true;
                                         this.PM_ExportFile.Enabled = false;
                                         this.PM_ImportFile.Enabled = true;
                                         this.PM_ImportProject.Enabled = false;                                   
                                         this.PM_NewFile.Enabled = true;
                                         this.PM_NewProject.Enabled = false;
                                         this.PMT_Copy.Enabled = true;
                                         this.PMT_Cut.Enabled = false;
                                         this.PMT_New.Enabled = true;
                                         // Paste depends on what was last recorded in Info. Copy
                                         // always allows it. Cut allows it only while HasPasted is
                                         // false. Any other member, such as CopyProject, disables
                                         // it, as do an Info[0] containing a backslash and an
                                         // empty or null Info.
                                         if(this.Info != null && this.Info.Length > 0)
                                         {
                                             if(!this.Info[0].Contains(@"\"))
                                             {
                                                 CutOrCopy cc = (CutOrCopy)Enum.Parse(typeof(CutOrCopy), this.Info[0], true);
                                                 switch(cc)
                                                 {
                                                     case CutOrCopy.Copy:
                                                         this.MN_Paste.Enabled = true;
                                                         this.PMT_Paste.Enabled = true;
                                                         break;
                                                     case CutOrCopy.Cut:
                                                         // Once HasPasted is true, a cut source is no longer
                                                         // offered for pasting. Either path leaves the switch
                                                         // through a break.
                                                         if (!this.HasPasted)
                                                         {
                                                             this.MN_Paste.Enabled = true;
                                                             this.PMT_Paste.Enabled = true;
                                                             break;
                                                         }
                                                         else
                                                         {
                                                             this.MN_Paste.Enabled = false;
                                                             this.PMT_Paste.Enabled = false;
                                                         }
                                                         break;
                                                     // CopyProject falls here, so a copied project can be
                                                     // pasted only at the root (see the Level 0 branch
                                                     // above).
                                                     default:
                                                         this.MN_Paste.Enabled = false;
                                                         this.PMT_Paste.Enabled = false;
                                                         break;

                                                 }
                                             }
                                             else
                                             {
                                                 this.MN_Paste.Enabled = false;
                                                 this.PMT_Paste.Enabled = false;
                                             }
                                         }
                                         else
                                         {
                                             this.MN_Paste.Enabled = false;
                                             this.PMT_Paste.Enabled = false;
                                         }
                                     }
                                 }
                                 else
                                 {
                                     // With matching versions, every project action is on except
                                     // importing or creating another project and cut, which stay
                                     // off at this level.
                                     this.MN_Open.Enabled = true;
                                     this.MN_Export.Enabled = true;
                                     
                                     this.MN_Rename.Enabled = true;
                                     
                                     this.MN_Delete.Enabled = true;
                                     this.MN_Properties.Enabled = true;
                                     this.MN_Copy.Enabled = true;
                                     this.MN_Import.Enabled = true;
                                     this.MN_Cut.Enabled = false;
                                     // Project Operate
                                     this.PM_ExportFiles.Enabled = true;
                                     this.PM_ExProject.Enabled = true;
                                     this.PM_ExportFile.Enabled = false;
                                     this.PM_ImportFile.Enabled = true;
                                     this.PM_ImportProject.Enabled = false;                                  
                                     this.PM_NewFile.Enabled = true;
                                     this.PM_NewProject.Enabled = false;
                                     this.PMT_Copy.Enabled = true;
                                     this.PMT_Cut.Enabled = false;
                                     this.PMT_New.Enabled = true;
                                     this.PMT_Open.Enabled = true;
                                     // Paste uses the same Copy, Cut and HasPasted rules as in the
                                     // compatible-mismatch branch above.
                                     if(this.Info != null && this.Info.Length > 0)
                                     {
                                         if(!this.Info[0].Contains(@"\"))
                                         {
                                             // As at the root, a name that matches no CutOrCopy
                                             // member throws here, and the outer catch stops the
                                             // update.
                                             CutOrCopy cc = (CutOrCopy)Enum.Parse(typeof(CutOrCopy), this.Info[0], true);
                                             switch(cc)
                                             {
                                                 case CutOrCopy.Copy:
                                                     this.MN_Paste.Enabled = true;
                                                     this.PMT_Paste.Enabled = true;
                                                     break;
                                                 case CutOrCopy.Cut:
                                                     // While HasPasted is false, a pending cut can be
                                                     // pasted into this project.
                                                     if (!this.HasPasted)
                                                     {
                                                         this.MN_Paste.Enabled = true;
                                                         this.PMT_Paste.Enabled = true;
                                                         break;
                                                     }
                                                     else
                                                     {
                                                         this.MN_Paste.Enabled = false;
                                                         this.PMT_Paste.Enabled = false;
                                                     }
                                                     break;
                                                 // Any member other than Copy or Cut, including
                                                 // CopyProject, disables paste on a project node.
                                                 default:
                                                     this.MN_Paste.Enabled = false;
                                                     this.PMT_Paste.Enabled = false;
                                                     break;

                                             }
                                         }
                                         else
                                         {
                                             // A backslash in Info[0] disables paste at this
                                             // level; it is not parsed at all.
                                             this.MN_Paste.Enabled = false;
                                             this.PMT_Paste.Enabled = false;
                                         }
                                     }
                                     else
                                     {
                                         // An empty or null Info means nothing is waiting to be
                                         // pasted.
                                         this.MN_Paste.Enabled = false;
                                         this.PMT_Paste.Enabled = false;
                                     }
                                 }
                             }
                             // Shows the project node's Name in the status label. This runs even
                             // when the Tag was not a ProjectInfo.
                             this.StatusLab.Text = this.treeView1.SelectedNode.Name;
                         }
                         else if(this.treeView1.SelectedNode.Level == 2)
                         {
                             // For a node under a project, the rules come from the owning project,
                             // so the parent's Tag must hold a ProjectInfo. No null check is made
                             // here, so any other Tag makes the OfficeIntVer read throw, and the
                             // catch ends the update.
                             TreeNode tn = this.treeView1.SelectedNode.Parent;
                             ProjectInfo Pinfo = tn.Tag as ProjectInfo;
                             // As for a project node, an exact string match gives full file
                             // permissions and any difference takes the restricted path.
                             if (Pinfo.OfficeIntVer != OfficeVer.Version.ToString())
                             {
                                 // 比较版本 2.0 -> 2.5
                                 if (Pinfo.OfficeIntVer.Contains(OfficeVersion.Office2007.ToString()) ||
                                        (!OfficeVer.Version.ToString().Contains("Office2007") &&
                                        Pinfo.OfficeIntVer.Contains("Office2003")))
                                 {
                                     this.MN_Open.Enabled = false;
                                     this.PMT_Open.Enabled = false;
                                     // Single-file export is switched off in both outcomes of this
                                     // Open test; the compatibility test below decides it again.
                                     this.PM_ExportFile.Enabled = false;
                                 }
                                 else
                                 {
                                     this.MN_Open.Enabled = true;
                                     this.PMT_Open.Enabled = true;
                                     this.PM_ExportFile.Enabled = false;

                                 }

                                 // Export, rename, delete and import stay on for any mismatch.
                                 this.MN_Export.Enabled = true;

                                 this.MN_Rename.Enabled = true;

                                 this.MN_Delete.Enabled = true;
                                 this.MN_Import.Enabled = true;

                                 // Files are treated as interchangeable only between Office2000
                                 // and Office2002. The negated test is true for every other
                                 // mismatch; for example, a project marked Office2003 under a
                                 // running Office2007 turns off copy, cut, properties, export and
                                 // new. A project marked Office2000 under a running Office2002
                                 // makes the inner test true, so the else branch enables copy, cut
                                 // and single-file export.
                                 if (!((OfficeVer.Version.ToString().Contains(OfficeVersion.Office2002.ToString()) && Pinfo.OfficeIntVer.Contains(OfficeVersion.Office2000.ToString()))
                                     || (OfficeVer.Version.ToString().Contains(OfficeVersion.Office2000.ToString()) && Pinfo.OfficeIntVer.Contains(OfficeVersion.Office2002.ToString()))))
                                 {
                                     // For an incompatible mismatch, properties, copy, cut and all
                                     // project-menu actions are off.
                                     this.MN_Properties.Enabled = false;
                                     this.MN_Copy.Enabled = false;
                                     this.MN_Cut.Enabled = false;
                            
                                     // Project Operate
                                     this.PM_ExportFiles.Enabled = false;
                                     this.PM_ExportFile.Enabled = false;
                                     this.PM_ExProject.Enabled = false;
                                     this.PM_ImportFile.Enabled = false;
                                     this.PM_ImportFile.Enabled = false;
                                     this.PM_NewFile.Enabled = false;
                                     this.PM_NewProject.Enabled = false;
                                     this.PMT_Cut.Enabled = false;
                                     this.PMT_Copy.Enabled = false;
                                     this.PMT_New.Enabled = false;
                                     this.MN_Paste.Enabled = false;
                                     this.PMT_Paste.Enabled = false;
                                 }
                                 else
                                 {
                                     // Compatible versions: copy, cut, open and single-file export
                                     // are on, while project-level export, new and file import are
                                     // off.
                                     this.MN_Copy.Enabled = true;
                                     this.MN_Cut.Enabled = true;
                                     this.PM_ExportFile.Enabled = true;
                                     // Project Operate
                                     this.PM_ExportFiles.Enabled = false;
                                     this.PM_ExProject.Enabled = false;
                                     this.MN_Import.Enabled = true;
                                     this.PM_ImportFile.Enabled = false;
                                     this.PM_NewFile.Enabled = false;
                                     this.PM_NewProject.Enabled = false;
                                     this.PMT_Cut.Enabled = true;
                                     this.PMT_Copy.Enabled = true;
                                     this.PMT_Open.Enabled = true;
                                     this.PMT_New.Enabled = false;
                                     // Paste is off for a node at this level in every branch of
                                     // the Level 2 case.
                                     this.MN_Paste.Enabled = false;
                                     this.PMT_Paste.Enabled = false;
                                 
                                 
                                 }
                             }
                             else
                             {
                                 // With matching versions, the same set as the compatible branch
                                 // applies, with MN_Properties and MN_Open also switched on.
                                 this.MN_Open.Enabled = true;

                                 this.MN_Export.Enabled = true;
                                
                                 this.MN_Rename.Enabled = true;
                                 
                                 this.MN_Delete.Enabled = true;
                                 this.MN_Properties.Enabled = true;
                                 this.MN_Copy.Enabled = true;
                                 this.MN_Cut.Enabled = true;
                                 this.PM_ExportFile.Enabled = true;
                                 // Project Operate
                                 this.PM_ExportFiles.Enabled = false;
                                 this.PM_ExProject.Enabled = false;
                                 this.MN_Import.Enabled = true;
                                 this.PM_ImportFile.Enabled = false;
                                 this.PM_ImportFile.Enabled = false;
                                 this.PM_NewFile.Enabled = false;
                                 this.PM_NewProject.Enabled = false;
                                 this.PMT_Cut.Enabled = true;
                                 this.PMT_Copy.Enabled = true;
                                 this.PMT_Open.Enabled = true;
                                 this.PMT_New.Enabled = false;
                                 this.MN_Paste.Enabled = false;
                                 this.PMT_Paste.Enabled = false;
                             }
                             // The status label shows the parent project's Name followed by the
                             // Tag's string form. A null Tag adds nothing to the concatenation.
                             this.StatusLab.Text = this.treeView1.SelectedNode.Parent.Name + this.treeView1.SelectedNode.Tag;
                         }
                         // Ends the tree case. A node deeper than Level 2 matches none of the
                         // tests, so no item changes.
                         break;
                     // For a list-view item, the rules come from the project node held in
                     // SelProjNode, not from treeView1's selection. If SelProjNode is null,
                     // nothing changes, not even the status label.
                     case SelectedType.listViewItem:
                         if(this.SelProjNode != null)
                         {
                             ProjectInfo Pinfo = this.SelProjNode.Tag as ProjectInfo;
                             // A Tag that is not a ProjectInfo skips all item updates, but the
                             // status label is still written below.
                             if(Pinfo != null)
                             {
                                 // 比较是否一个版本
                                 if(Pinfo.OfficeIntVer != OfficeVer.Version.ToString())
                                 {
                                     // 比较版本 2.0 -> 2.5
                                     if(Pinfo.OfficeIntVer.Contains(OfficeVersion.Office2007.ToString()) ||
                                         OfficeVer.Version.ToString().Contains(OfficeVersion.Office2007.ToString()) ||
                                         (!OfficeVer.Version.ToString().Contains("Office2007") &&
                                         Pinfo.OfficeIntVer.Contains("Office2003")))
                                     {
                                         // In this case the restricted test has an extra clause:
                                         // the running version contains Office2007. Within it,
                                         // Open is on only when the running version contains
                                         // Office2007. For example, a project marked Office2003
                                         // under a running Office2007 can be opened, renamed or
                                         // deleted, but not copied or cut.
                                         if(OfficeVer.Version.ToString().Contains(OfficeVersion.Office2007.ToString()))
                                         {
                                             this.MN_Open.Enabled = true;
                                             this.PMT_Open.Enabled = true;
                                         }
                                         else
                                         {
                                             this.MN_Open.Enabled = false;
                                             this.PMT_Open.Enabled = false;
                                         }
                                         // Every export, new, import and paste entry and the
                                         // properties item are off for an item in a restricted
                                         // project.
                                         this.MN_Export.Enabled = true;
                                    
                                         this.MN_Rename.Enabled = true;
                                     
                                         this.MN_Delete.Enabled = true;
                                         this.MN_Properties.Enabled = false;
                                         this.MN_Import.Enabled = true;
                                         this.MN_Copy.Enabled = false;
                                         this.MN_Cut.Enabled = false;
                                         this.PM_ExProject.Enabled = false;
                                         this.PM_ExportFile.Enabled = false;
                                         this.PM_ExportFiles.Enabled = false;
                                         this.PM_NewProject.Enabled = false;
                                         this.PM_NewFile.Enabled = false;
                                         this.PM_ImportFile.Enabled = false;
                                         this.PM_ImportProject.Enabled = false;
                                         this.PMT_Copy.Enabled = false;
                                         this.PMT_Cut.Enabled = false;
                                         this.PMT_New.Enabled = false;
                                         this.MN_Paste.Enabled = false;
                                         this.PMT_Paste.Enabled = false;
                                     }
                                     else
                                     {
                                         // The remaining mismatches, where neither side contains
                                         // Office2007 and the project does not contain Office2003,
                                         // allow open, properties and single-file export.
                                         this.MN_Open.Enabled = true;
                                         this.PMT_Open.Enabled = true;
                                         this.MN_Export.Enabled = true;
                                         this.MN_Rename.Enabled = true;
                                         this.MN_Delete.Enabled = true;
                                         this.MN_Properties.Enabled = true;
                                         this.MN_Import.Enabled = true;
                                         // Copy, cut and file import are on only for the
                                         // Office2000/Office2002 pairing, the same pairing used
                                         // for tree nodes under a project.
                                         if (!((OfficeVer.Version.ToString().Contains(OfficeVersion.Office2002.ToString()) && Pinfo.OfficeIntVer.Contains(OfficeVersion.Office2000.ToString()))
                                             || (OfficeVer.Version.ToString().Contains(OfficeVersion.Office2000.ToString()) && Pinfo.OfficeIntVer.Contains(OfficeVersion.Office2002.ToString()))))
                                         {
                                             this.MN_Copy.Enabled = false;
                                             this.MN_Cut.Enabled = false;
                                             this.PMT_Copy.Enabled = false;
                                             this.PMT_Cut.Enabled = false;
                                             this.PM_ImportFile.Enabled = false;
                                         }
                                         else
                                         {
                                             this.MN_Copy.Enabled = true;
                                             this.MN_Cut.Enabled = true;
                                             this.PMT_Copy.Enabled = true;
                                             this.PMT_Cut.Enabled = true;
                                             this.PM_ImportFile.Enabled = true;
                                         }
                                         // Only single-file export is offered for a list item;
                                         // project-level export, new, project import and paste
                                         // stay off.
                                         this.PM_ExProject.Enabled = false;
                                         this.PM_ExportFile.Enabled = true;
                                         this.PM_ExportFiles.Enabled = false;
                                         this.PM_NewProject.Enabled = false;
                                         this.PM_NewFile.Enabled = false;
                                         this.PM_ImportProject.Enabled = false;
                                         this.PMT_New.Enabled = false;
                                         this.MN_Paste.Enabled = false;
                                         this.PMT_Paste.Enabled = false;
                                     }
                                 }
                                 else
                                 {
                                     // With matching versions, all item operations are on,
                                     // including copy, cut and single-file export. Paste and
                                     // creating new entries stay off for a list item.
                                     this.MN_Open.Enabled = true;
                                     this.MN_Export.Enabled = true;
                                    
                                     this.MN_Rename.Enabled = true;
                                     
                                     this.MN_Delete.Enabled = true;
                                     this.MN_Properties.Enabled = true;
                                     this.MN_Import.Enabled = true;
                                     this.MN_Copy.Enabled = true;
                                     this.MN_Cut.Enabled = true;
                                     this.PM_ExProject.Enabled = false;
                                     this.PM_ExportFile.Enabled = true;
                                     this.PM_ExportFiles.Enabled = false;
                                     this.PM_NewProject.Enabled = false;
                                     this.PM_NewFile.Enabled = false;
                                     this.PM_ImportFile.Enabled = false;
                                     this.PM_ImportProject.Enabled = false;
                                     this.PMT_Copy.Enabled = true;
                                     this.PMT_Cut.Enabled = true;
                                     this.PMT_Open.Enabled = true;
                                     this.PMT_New.Enabled = false;
                                     this.MN_Paste.Enabled = false;
                                     this.PMT_Paste.Enabled = false;
                                 }
                             }

                             // Joins the project name and the focused item's Name. This requires
                             // listViewEx1.FocusedItem to be non-null; otherwise the exception is
                             // swallowed and the label keeps its old text.
                             this.StatusLab.Text = this.SelProjNode.Name + this.listViewEx1.FocusedItem.Name;
                         }
                         break;
                     // Applies only when the list view has nothing selected. With a selection
                     // present, this case changes nothing.
                     case SelectedType.Other: // If select nothing
                         if(this.listViewEx1.SelectedItems == null || this.listViewEx1.SelectedItems.Count == 0)
                         {
                             // Starting state for an empty selection: open, rename, delete,
                             // properties, copy, cut, new and every export entry are off. The
                             // export and import menus themselves stay on.
                             this.MN_Open.Enabled = false;
                             this.MN_Export.Enabled = true;
                             this.PM_ExportFile.Enabled = false;
                             this.PM_ExportFiles.Enabled = false;
                             this.PM_ExProject.Enabled = false;
                             this.MN_Rename.Enabled = false;
                             this.MN_Delete.Enabled = false;
                             this.MN_Properties.Enabled = false;
                             this.PM_NewFile.Enabled = false;
                             this.PM_NewProject.Enabled = false;
                             this.PM_ImportProject.Enabled = false;
                             this.PMT_New.Enabled = false;
                             this.MN_Import.Enabled = true;
                             this.MN_Copy.Enabled = false;
                             this.MN_Cut.Enabled = false;
                             // When the current tree level is a project node, new-file and paste
                             // may be switched back on, based on that project's version and the
                             // Info state.
                             if(this.CurrentNodeLeve == TViewNodeLeve.ProjectNode)
                             {
                                 if(this.SelProjNode != null)
                                 {
                                     // No null check here, so SelProjNode's Tag must hold a
                                     // ProjectInfo for the version test to run.
                                     ProjectInfo Pinfo = this.SelProjNode.Tag as ProjectInfo;
                                     if(Pinfo.OfficeIntVer != OfficeVer.Version.ToString())
                                     {
                                         // For a mismatch, new file and paste are on only for the
                                         // Office2000/Office2002 pairing, reusing the test applied
                                         // to file nodes.
                                         if(!((OfficeVer.Version.ToString().Contains(OfficeVersion.Office2002.ToString()) && Pinfo.OfficeIntVer.Contains(OfficeVersion.Office2000.ToString()))
                                             || (OfficeVer.Version.ToString().Contains(OfficeVersion.Office2000.ToString()) && Pinfo.OfficeIntVer.Contains(OfficeVersion.Office2002.ToString()))))
                                         {
                                             this.PM_NewFile.Enabled = false;
                                             this.PMT_New.Enabled = false;
                                             this.MN_Paste.Enabled = false;
                                             this.PMT_Paste.Enabled = false;
                                         }
                                         else
                                         {
                                             this.PM_NewFile.Enabled = true;
                                             this.PMT_New.Enabled = true;
                                             this.MN_Paste.Enabled = true;
                                             this.PMT_Paste.Enabled = true;
                                         }
                                     }
                                     else
                                     {
                                         // With matching versions, new file and file import are
                                         // on, and paste follows the Copy, Cut and HasPasted rules
                                         // used for project nodes.
                                         this.PM_NewFile.Enabled = true;
                                         this.PMT_New.Enabled = true;
                                         this.PM_ImportFile.Enabled = true;
                                         if(this.Info != null && this.Info.Length > 0)
                                         {
                                             if(!this.Info[0].Contains(@"\"))
                                             {
                                                 // Same parse as elsewhere: casing is ignored, and an
                                                 // unknown name throws and ends the update in the
                                                 // catch.
                                                 CutOrCopy cc = (CutOrCopy)Enum.Parse(typeof(CutOrCopy), this.Info[0], true);
                                                 switch(cc)
                                                 {
                                                     case CutOrCopy.Copy:
                                                         this.MN_Paste.Enabled = true;
                                                         this.PMT_Paste.Enabled = true;
                                                         break;
                                                     case CutOrCopy.Cut:
                                                         // A pending cut stays pasteable only while HasPasted
                                                         // is false.
                                                         if (!this.HasPasted)
                                                         {
                                                             this.MN_Paste.Enabled = true;
                                                             this.PMT_Paste.Enabled = true;
                                                             break;
                                                         }
                                                         else
                                                         {
                                                             this.MN_Paste.Enabled = false;
                                                             this.PMT_Paste.Enabled = false;
                                                         }
                                                         break;
                                                     default:
                                                         this.MN_Paste.Enabled = false;
                                                         this.PMT_Paste.Enabled = false;
                                                         break;
                                                 }
                                             }
                                             else
                                             {
                                                 // An Info[0] containing a backslash is not parsed
                                                 // and disables paste.
                                                 this.MN_Paste.Enabled = false;
                                                 this.PMT_Paste.Enabled = false;
                                             }
                                         }
                                         else
                                         {
                                             // A null or empty Info leaves nothing to paste.
                                             this.MN_Paste.Enabled = false;
                                             this.PMT_Paste.Enabled = false;
                                         }
                                     }
                                 }
                             }
                             // At the root level, paste is always off when the list selection is
                             // empty.
                             if(this.CurrentNodeLeve == TViewNodeLeve.RootNode)
                             {
                                 this.PMT_Paste.Enabled = false;
                                 this.MN_Paste.Enabled = false;
                             }
                             // These three toolbar buttons end up off at every tree level when no
                             // list item is selected.
                             this.PMT_Open.Enabled = false;
                             this.PMT_Cut.Enabled = false;
                             this.PMT_Copy.Enabled = false;
                         }
                         // Other tree levels, such as a file node, keep the starting state set at
                         // the top of this case.
                         break;
                 }    
            }
            catch
            {				 
            }
        }
    }
}
