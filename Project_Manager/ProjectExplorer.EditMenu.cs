/*
 * Edit-menu handlers of the project explorer form. They delete, copy, cut and paste projects and
 * documents in treeView1, where paste treats level 0 as the root, level 1 as projects and level 2
 * as documents, and in listViewEx1, whose item texts are matched against document node names under
 * SelProjNode. Copy and cut do not use the Windows clipboard. They fill the shared four-slot Info
 * array, and MN_Paste_Click reads it back, dispatching on the stored operation and on which
 * control has focus. Cut state is spread over CutFileNode, CutLVItemNode, CutTVorLV,
 * HasCutNodeItem and HasPasted. When GetPowerReuseHandle finds a window, delete and cut send it a
 * close message instead of acting.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using System.ServiceProcess;

using PRApplicationlib;

using DataControlUtility;
using DataControlUtility.Controls;

using DevComponents.DotNetBar;

using DataStruct;


namespace Project_Manager
{
	public partial class ProjectExplorer:System.Windows.Forms.Form {
		/// <summary>
		/// Asks the service to add new Word, Excel and PowerPoint files to project CurProID, taking
		/// the counts from FileCounts[0], [1] and [2] in that order. Returns the Result as a list
		/// of DocumentRefInfo. Returns null when a count fails to convert, when the reply state is
		/// not Respond (ErrorMsg then holds the reply message), or when Result has another type.
		/// </summary>
		private List<DocumentRefInfo> ProjAddNewFiles(string CurProID, ArrayList FileCounts)			
		{
				PM_NewProjectParameter NPP=new PM_NewProjectParameter();
				NPP.ProjectID=CurProID;
				NPP.CommandType=NewProjectType.AddFile;
				// Any exception lands in the bare catch, such as a non-numeric or too large count
				// or fewer than three entries. For example, counts {"2","x","1"} show
				// MustIntNumberMsg and send nothing.
				try
				{
					NPP.WordCount=System.Convert.ToInt32(FileCounts[0]);
					NPP.ExcelCount=System.Convert.ToInt32(FileCounts[1]);
					NPP.PowerPointCount=System.Convert.ToInt32(FileCounts[2]);
				}
				catch
				{
					//------Bring this window to the foreground before showing the message
					WinAPI.SetForegroundWindow(this.Handle.ToInt32());
					PRMessageBox.Show(Strings.MsgBoxStr.MustIntNumberMsg,
						Strings.MsgBoxStr.InformationTitleMsg,
						MessageBoxButtons.OK,
						MessageBoxIcon.Asterisk);
					return null;
				}
				
				// Acs and ParameterData are form fields shared with other requests; they are
				// replaced here, so nothing from an earlier request is carried along.
				Acs=new ActionStruct();
				ParameterData=new ArrayList();
				ParameterData.Add(NPP);
				Acs.ActionID=ActionID.Project_NewPF;
				Acs.ParameterData=ParameterData;
				Acs.ActionState=State.Request;
				// ParseService gets Acs by ref, and the outcome is read back from its ActionState,
				// Result and Message.
				Prs.ParseService(ref Acs);
				
				if(Acs.ActionState==State.Respond)
				{
					return Acs.Result as List<DocumentRefInfo>;
				}			
				
				ErrorMsg=Acs.Message as PRErrorMsg;
				return null;
		}

		#region File
		private void MN_Exit_Click(object sender, System.EventArgs e)
		{
			Close();			
		}
		#endregion

		#region Edit
		/// <summary>
		/// Deletes one document after a Yes/No confirmation: either the selected level-2 tree node
		/// or the focused list item, depending on focus.
		/// </summary>
		private void MN_Edit_Delete_Click(object sender, System.EventArgs e)
		{
			
			PM_ProjectCommandParameter Pparameter=new PM_ProjectCommandParameter();
			TreeNode ProNode=treeView1.SelectedNode;
			ProjectInfo ProItem;
			List<string> DocumentLS = new List<string>();			

			if(	treeView1.Focused)//-------------------When treeView1 had the focus
			{
				// EndEdit(true) cancels a pending label edit, so a half-typed name is discarded
				// before the delete runs.
				if(treeView1.SelectedNode!=null && treeView1.SelectedNode.IsEditing){
					treeView1.SelectedNode.EndEdit(true);
				}
				// Only a document node is deleted here; project and root nodes fall through
				// without any action.
				if(ProNode!=null && ProNode.Level==2)
				{
					OperateProNode=ProNode.Parent;
					TreeNode ProjNode=ProNode.Parent;
					ProItem=ProjNode.Tag as ProjectInfo;	
					CurProID=ProItem.ProjectID;		

					// A handle above zero means the delete is not carried out. Instead the window
					// gets the PowerPoint_CloseDoc name and the project ID joined by Separate.
					int LSHwnd=GetWindowHandle.GetPowerReuseHandle();
					if(LSHwnd>0)
					{
						string LSMsg=ActionID.PowerPoint_CloseDoc.ToString()+Separate+CurProID;
						PowerReuseUtilities.SendMsgToApplication(LSHwnd,LSMsg);
					}
					else
					{
					
						WinAPI.SetForegroundWindow(this.Handle.ToInt32());
						if(PRMessageBox.Show(Strings.MsgBoxStr.AskForDeleteFileMsg,
							Strings.MsgBoxStr.InformationTitleMsg,
							MessageBoxButtons.YesNo,
							MessageBoxIcon.Asterisk ) == DialogResult.Yes) 
						{							
							// The document is named by the tree node's Name.
							DocumentLS.Add(ProNode.Name);					
							Pparameter.ProjcetID=CurProID;
							Pparameter.LSDocumentCode=DocumentLS;
							if(DeletDocuments(Pparameter))
							{							
								if(ProNode.Parent!=null)
								{
									// The node is taken out of the tree here only when its project
									// is not SelProjNode.
									if(SelProjNode!=ProNode.Parent)
									{
										ProNode.Parent.Nodes.Remove(ProNode);
									}
								}
							}
							else if(ShowErrorMsg(ErrorMsg))
							{
								WinAPI.SetForegroundWindow(this.Handle.ToInt32());
								PRMessageBox.Show(ErrorMsg.Msg,Strings.MsgBoxStr.InformationTitleMsg,
									MessageBoxButtons.OK,MessageBoxIcon.Asterisk);					
							}
							else
							{
								WinAPI.SetForegroundWindow(this.Handle.ToInt32());
								PRMessageBox.Show(Strings.MsgBoxStr.OperationFailMsg,Strings.MsgBoxStr.InformationTitleMsg,MessageBoxButtons.OK,MessageBoxIcon.Asterisk);						
							}
						}	
						// Runs whether the user answered Yes or No, so menu and toolbar state is
						// reset for a tree selection either way.
						MenuToolBarItemSeting(SelectedType.TreeNode);
					}					
				}
			}
			else if(listViewEx1.Focused || (listViewEx1.SelectedItems.Count>0 && listViewEx1.SelectedItems[0].Focused))
			{//-------------------When listView1 had the focus, for deleting the selected Document file
					// The outer test also admits a focused selected item, but this returns unless
					// listViewEx1 itself has focus.
					if(!listViewEx1.Focused)
					{
						return;
					}
					// Both tests make this path use SelProjNode. A non-project selection is
					// replaced by it, and so is a different project node. For example, if project
					// A is selected in the tree while SelProjNode is project B, B is used.
					if(ProNode.Level!=1 && SelProjNode!=null)
					{
						ProNode=SelProjNode;
					}

					if(ProNode.Level==1 && ProNode!=SelProjNode)
					{
						ProNode=SelProjNode;
					}
				
					ProItem=ProNode.Tag as ProjectInfo;
					CurProID=ProItem.ProjectID;

					int LSHwnd=GetWindowHandle.GetPowerReuseHandle();
					if(LSHwnd>0)
					{
						string LSMsg=ActionID.PowerPoint_CloseDoc.ToString()+Separate+CurProID;
						PowerReuseUtilities.SendMsgToApplication(LSHwnd,LSMsg);
					}
					else
					{
						if(listViewEx1.SelectedItems!=null && listViewEx1.SelectedItems.Count>0)
						{	
							WinAPI.SetForegroundWindow(this.Handle.ToInt32());
							if(PRMessageBox.Show(Strings.MsgBoxStr.AskForDeleteFileMsg,
								Strings.MsgBoxStr.InformationTitleMsg,
								MessageBoxButtons.YesNo,
								MessageBoxIcon.Asterisk ) == DialogResult.Yes) 
							{
								// Only the focused item is deleted, and only if it is also
								// selected; with three items selected, one name is sent.
								if(listViewEx1.SelectedItems.Contains(listViewEx1.FocusedItem))
								{
									string LSStr=listViewEx1.FocusedItem.Text;
									DocumentLS.Add(LSStr);							
									Pparameter.LSDocumentCode=DocumentLS;
									Pparameter.ProjcetID=CurProID;

									if(!DeletDocuments(Pparameter))
									{
										if(ShowErrorMsg(ErrorMsg))
										{
											WinAPI.SetForegroundWindow(this.Handle.ToInt32());
											PRMessageBox.Show(ErrorMsg.Msg,Strings.MsgBoxStr.InformationTitleMsg,
												MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
										}
										else
										{
											WinAPI.SetForegroundWindow(this.Handle.ToInt32());
											PRMessageBox.Show(Strings.MsgBoxStr.OperationFailMsg,Strings.MsgBoxStr.InformationTitleMsg);
										}
									}										
									// Reached only after a request was sent, whatever its outcome;
									// answering No skips it.
									MenuToolBarItemSeting(SelectedType.Other);
								}
							}
						}
					}					
			}
		}

		/// <summary>
		/// Records a copy in Info without touching any file. Slot 0 holds the CutOrCopy name, slot
		/// 1 the source project ID, slot 2 the project or document name, and slot 3 the source
		/// path, which paste requires to be non-null.
		/// </summary>
		private void MN_Copy_Click(object sender, System.EventArgs e)
		{					
			#region clear the item style changed which had been cutted before
			// Starting a copy undoes the cut look of an earlier cut by restoring the image indices
			// that SetDocobjectCutStyle saved. HasCutNode is cleared here; LVCutItem keeps its
			// reference.
			if(HasCutNodeItem.LVCutItem!=null)
			{
				HasCutNodeItem.LVCutItem.ImageIndex=HasCutNodeItem.ItemImageIndex;
			}
			if(HasCutNodeItem.HasCutNode!=null)
			{
				HasCutNodeItem.HasCutNode.SelectedImageIndex=HasCutNodeItem.NodeImageIndex;
				HasCutNodeItem.HasCutNode.ImageIndex=HasCutNodeItem.NodeImageIndex;
				HasCutNodeItem.HasCutNode=null;
			}
			#endregion
				
			try
			{					
				TreeNode CurNode=treeView1.SelectedNode;
				ProjectInfo CurProItem=null;				
				string DocSourcePath=null;
				if(treeView1.Focused || (treeView1.SelectedNode!=null && treeView1.SelectedNode.IsEditing))
				{//Copy from the treeView

					// During a label edit, copy does nothing beyond the icon reset above.
					if(treeView1.SelectedNode!=null && treeView1.SelectedNode.IsEditing)
					{
						return;
					}

					// A project node copies the whole project: slot 0 is CopyProject and the path
					// is ProjectPath, which paste checks with Directory.Exists.
					if(CurNode!=null && CurNode.Level==1)
					{//project node selected							
						CurProItem=CurNode.Tag as ProjectInfo;
						if(CurProItem!=null)
						{						
							Info=new string[4];
							Info[0]=CutOrCopy.CopyProject.ToString();
							Info[1]=CurProItem.ProjectID;
							Info[2]=CurProItem.ProjectName;

							DocSourcePath=CurProItem.ProjectPath;						
						}
					}
					// A document node copies one file, whose path is the project node's Name
					// followed by the document node's Tag; paste checks it with File.Exists.
					if(CurNode!=null && CurNode.Level==2)
					{
							TreeNode CurProject=treeView1.SelectedNode.Parent;
							CurProItem=CurProject.Tag as ProjectInfo;

							Info=new string[4];
							Info[0]=CutOrCopy.Copy.ToString();
							Info[1]=CurProItem.ProjectID;
							Info[2]=treeView1.SelectedNode.Name;
							DocSourcePath=CurProject.Name+CurNode.Tag;
					}
				}
				else if(listViewEx1.Focused)
				{//Copy from the listView1
					// From the list view, the project is SelProjNode whenever the tree selection
					// is not a project node.
					if(CurNode.Level!=1)
					{
						CurNode=SelProjNode;
					}
					if(CurNode!=null && CurNode.Level==1)
					{
						CurProItem=CurNode.Tag as ProjectInfo;
						Info=new string[4];
						Info[0]=CutOrCopy.Copy.ToString();
						Info[1]=CurProItem.ProjectID;

						// The first selected item's text is matched against document node Names
						// under SelProjNode, and the match also becomes CutLVItemNode. With no
						// match the path stays null, so the copy cannot be pasted.
						string SelText=listViewEx1.SelectedItems[0].Text;
						foreach(TreeNode SeleNode in SelProjNode.Nodes)
						{
							if(SeleNode.Name==SelText)
							{
								CutLVItemNode=SeleNode;
								DocSourcePath=SeleNode.Parent.Name+SeleNode.Tag;								
								break;
							}
						}
						
						Info[2]=listViewEx1.SelectedItems[0].Text;

					}
				}
				// Written whichever branch ran. If none did, an earlier Info gets a null path and
				// paste ignores it. If Info is null, the exception ends in the empty catch, as any
				// failure here does.
				Info[3]=DocSourcePath;
			}
			catch
			{
			}
		}

		/// <summary>
		/// A CopyProject pasted onto the root duplicates that project. A Copy or Cut pasted onto a
		/// project node or into the list view copies or moves one document into that project.
		/// Nothing happens unless Info has four slots and a non-null path.
		/// </summary>
		private void MN_Paste_Click(object sender, System.EventArgs e)
		{
			#region when not paste it just copy then must change the cut icon changed before to its deafault
			CheckFileInHardDisk();
			#endregion

			CutOrCopy CCType=CutOrCopy.NullOperation;
			
			if(Info!=null && Info.Length>0)
			{
				if(Info.Length==4 && Info[3]!=null)
				{
					// Enum.Parse with ignoreCase true turns the stored name back into its
					// CutOrCopy value.
					CCType=(CutOrCopy)Enum.Parse(typeof(CutOrCopy), Info[0], true);
					if(treeView1.Focused ||  (treeView1.SelectedNode!=null && treeView1.SelectedNode.IsEditing))
					{//copy to treeView and selected is a project

						if(treeView1.SelectedNode!=null && treeView1.SelectedNode.IsEditing)
						{
							treeView1.SelectedNode.EndEdit(true);
						}

						TreeNode CurNode=treeView1.SelectedNode;
						if(CurNode!=null)
						{
							if(CurNode.Level==0)
							{					
								if(CCType==CutOrCopy.CopyProject)
								{//create the project
									// The copied project's directory must still exist and its path
									// must be under 120 characters; a 130-character path shows
									// ProjectNameIsToLong.
									if(!Directory.Exists(Info[3]))
									{
										WinAPI.SetForegroundWindow(this.Handle.ToInt32());
										PRMessageBox.Show(Strings.MsgBoxStr.CannotMoveFile,
											Strings.MsgBoxStr.InformationTitleMsg,MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
									}
									else if(!(Info[3].Length<120))
									{
										WinAPI.SetForegroundWindow(this.Handle.ToInt32());
										PRMessageBox.Show(Strings.MsgBoxStr.ProjectNameIsToLong,
											Strings.MsgBoxStr.InformationTitleMsg,MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
									}
									else if(Info[1]!=null)
									{
										// The source project must still be in the tree with its
										// node text equal to the name recorded at copy time;
										// otherwise CannotMoveFile is shown.
										TreeNode SameNameNode=GetNodeByProID(Info[1]);
										if(SameNameNode!=null && SameNameNode.Text==Info[2])
										{										
											ReturnProjectResult CopyRes=CopyProject(Info[1]);
											if(CopyRes!=null)
											{//build the new project treenode
												BuildProjNode(CopyRes,true);										
											}
											else if(ShowErrorMsg(ErrorMsg))
											{
												WinAPI.SetForegroundWindow(this.Handle.ToInt32());
												PRMessageBox.Show(ErrorMsg.Msg,Strings.MsgBoxStr.InformationTitleMsg,
													MessageBoxButtons.OK,MessageBoxIcon.Asterisk);					
											}
										}
										else
										{
											WinAPI.SetForegroundWindow(this.Handle.ToInt32());
											PRMessageBox.Show(Strings.MsgBoxStr.CannotMoveFile,
												Strings.MsgBoxStr.InformationTitleMsg,MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
										}
									}
									else
									{
									}										
								}
								else
								{
								}
							}
							else if(CurNode.Level==1)
							{//paste a document to project

								// Here the selected project is the target (CurProID), while
								// Pparameter names the source project Info[1] and the single
								// document Info[2].
								ProjectInfo CurProNode=CurNode.Tag as ProjectInfo;
								string CurProID=CurProNode.ProjectID;	
								PM_ProjectCommandParameter Pparameter=new PM_ProjectCommandParameter();
								Pparameter.ProjcetID=Info[1];
								List<string> DocumentLS = new List<string>();
								DocumentLS.Add(Info[2]);
								Pparameter.LSDocumentCode=DocumentLS;
								if(Pparameter!=null)
								{								
									switch(CCType)
									{
										case CutOrCopy.Copy:
											if(!File.Exists(Info[3]))
											{
												WinAPI.SetForegroundWindow(this.Handle.ToInt32());
												PRMessageBox.Show(Strings.MsgBoxStr.CannotCopyFile,
													Strings.MsgBoxStr.InformationTitleMsg,
													MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
												return;
											}
											// Paths of 200 characters or more are refused; a
											// length of exactly 200 fails the < 200 test.
											if(!(Info[3].Length<200))
											{
												WinAPI.SetForegroundWindow(this.Handle.ToInt32());
												PRMessageBox.Show(Strings.MsgBoxStr.FileNameIsToLong,
													Strings.MsgBoxStr.InformationTitleMsg,MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
												return;
											}								
											
											// On failure, ErrorMsg or the generic message is
											// shown. On success, ErrorMsg is still shown if
											// ShowErrorMsg accepts it.
											if(!CopyProFiles(CurProID,Pparameter))
											{
												if(ShowErrorMsg(ErrorMsg))
												{
													WinAPI.SetForegroundWindow(this.Handle.ToInt32());
													PRMessageBox.Show(ErrorMsg.Msg,Strings.MsgBoxStr.InformationTitleMsg,
														MessageBoxButtons.OK,MessageBoxIcon.Asterisk);					
												}
												else
												{
													WinAPI.SetForegroundWindow(this.Handle.ToInt32());
													PRMessageBox.Show(Strings.MsgBoxStr.OperationFailMsg,Strings.MsgBoxStr.InformationTitleMsg,MessageBoxButtons.OK,MessageBoxIcon.Asterisk);					
												}
											}
											else if(ShowErrorMsg(ErrorMsg))
											{
												WinAPI.SetForegroundWindow(this.Handle.ToInt32());
												PRMessageBox.Show(ErrorMsg.Msg,Strings.MsgBoxStr.InformationTitleMsg,
													MessageBoxButtons.OK,MessageBoxIcon.Asterisk);					
											}
											break;
										case CutOrCopy.Cut:
										{										
											// A cut whose source file is gone, or whose target is
											// its own project, ends with HasPasted set and Info
											// kept.
											if(!File.Exists(Info[3]))
											{
												PRMessageBox.Show(Strings.MsgBoxStr.CannotMoveFile,Strings.MsgBoxStr.InformationTitleMsg,
													MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
												HasPasted=true;
												return;
											}
											if(CurProID==Pparameter.ProjcetID)
											{
												HasPasted=true;
												return;
											}
											if(CutProFile(CurProID,Pparameter))
											{
												// A SkipNum above zero ends the paste here, keeping
												// Info and skipping the ExpandProjectNode call
												// below.
												if(SkipNum>0)
												{
													HasPasted=true;
													return;
												}

												// The reference to the cut source is dropped
												// according to where the cut started.
												switch(CutTVorLV)
												{
													case CutType.fromTView:
														if(CutFileNode!=null)
														{
															CutFileNode=null;
														}
														break;
													case CutType.fromLView:
														if(CutLVItemNode!=null)
														{
															CutLVItemNode=null;
														}
														break;
												}

												// RemoveTreeNode gets the source path; its result is
												// not used.
												if(RemoveTreeNode(Info[3]))
												{
												}
								
												HasPasted=true;
												// Nulling Info and disabling both paste commands
												// lets a cut be pasted once; a copy keeps Info and
												// can be pasted again.
												Info=null;

												PMT_Paste.Enabled=false;
												MN_Paste.Enabled=false;
											}
											else if(ShowErrorMsg(ErrorMsg))
											{
												WinAPI.SetForegroundWindow(this.Handle.ToInt32());
												PRMessageBox.Show(ErrorMsg.Msg,Strings.MsgBoxStr.InformationTitleMsg,
													MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
											}
											break;
										}//end Cut
									}
									// Rebuilt with only the target project ID and passed to
									// ExpandProjectNode for the selected node, after every case
									// that did not return early.
									Pparameter=new PM_ProjectCommandParameter();
									Pparameter.ProjcetID=CurProID;
									ExpandProjectNode(Pparameter,treeView1.SelectedNode);
								}
							}
						}
						else
						{
						}						
					}
					else if(listViewEx1.Focused || (listViewEx1.SelectedItems.Count>0 && listViewEx1.SelectedItems[0].Focused))
					{
						if(SelProjNode!=null)
						{
							
							// Checked for Copy and Cut alike. A CopyProject entry holds a
							// directory, for which File.Exists is false, so it is refused here
							// with CannotCopyFile.
							if(!File.Exists(Info[3]))
							{
								WinAPI.SetForegroundWindow(this.Handle.ToInt32());
								PRMessageBox.Show(Strings.MsgBoxStr.CannotCopyFile,
									Strings.MsgBoxStr.InformationTitleMsg,
									MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
								return;
							}
							if(!(Info[3].Length<200))
							{
								WinAPI.SetForegroundWindow(this.Handle.ToInt32());
								PRMessageBox.Show(Strings.MsgBoxStr.FileNameIsToLong,
									Strings.MsgBoxStr.InformationTitleMsg,MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
								return;
							}								
							ProjectInfo CurProNode=SelProjNode.Tag as ProjectInfo;
							PM_ProjectCommandParameter Pparameter=new PM_ProjectCommandParameter();
							Pparameter.ProjcetID=Info[1];
							List<string> DocumentLS = new List<string>();
							DocumentLS.Add(Info[2]);
							Pparameter.LSDocumentCode=DocumentLS;
							if(Pparameter.ProjcetID!=null)
							{								
								if(CCType==CutOrCopy.Copy)
								{
									if(!CopyProFiles(CurProNode.ProjectID,Pparameter))
									{
										if(ShowErrorMsg(ErrorMsg))
										{
											WinAPI.SetForegroundWindow(this.Handle.ToInt32());
											PRMessageBox.Show(ErrorMsg.Msg,Strings.MsgBoxStr.InformationTitleMsg,
												MessageBoxButtons.OK,MessageBoxIcon.Asterisk);					
										}
										else
										{
											WinAPI.SetForegroundWindow(this.Handle.ToInt32());
											PRMessageBox.Show(Strings.MsgBoxStr.OperationFailMsg,Strings.MsgBoxStr.InformationTitleMsg,
												MessageBoxButtons.OK,MessageBoxIcon.Asterisk);					
										}
									}
								}
								else
								{
									if(CCType==CutOrCopy.Cut)
									{
										// Cutting into the same project moves nothing. Subtracting
										// 3 undoes the offset SetDocobjectCutStyle added (for an
										// Excel node, 4 goes back to 1), and Info stays set.
										if(CurProNode.ProjectID==Pparameter.ProjcetID)
										{//cannot do the cut operation in the same project while document is selected in listview
											if(CutTVorLV==CutType.fromTView)
											{
												if(CutFileNode!=null)
												{
													if(CutFileNode.Parent!=null)
													{//restore the icon of the node that was cut from the treeView
														if(CutFileNode.ImageIndex>2)
														{
															CutFileNode.ImageIndex=CutFileNode.ImageIndex-3;
															CutFileNode.SelectedImageIndex=CutFileNode.SelectedImageIndex-3;
														}
													}
												}
											}
											else if(CutTVorLV==CutType.fromLView)
											{
												// The list item is found by the file-name part of
												// the source path; a path ending in a.docx matches
												// an item with text a.docx.
												string LSDocName=Path.GetFileName(Info[3]);												
												foreach(ListViewItem SelItm in listViewEx1.Items)
												{													
													if(SelItm.Text==LSDocName)
													{
														if(SelItm.ImageIndex>2)
														{
															SelItm.ImageIndex=SelItm.ImageIndex-3;
														}
														CutLVItemNode=null;
														break;
													}
												}
											}
											HasPasted=true;
											return;
										}
										if(CutProFile(CurProNode.ProjectID,Pparameter))
										{
											if(SkipNum>0)
											{
												HasPasted=true;
												return;
											}
											switch(CutTVorLV)
											{
												case CutType.fromTView:
													if(CutFileNode!=null)
													{
														CutFileNode=null;
													}
													break;
												case CutType.fromLView:
													if(CutLVItemNode!=null)
													{
														CutLVItemNode=null;
													}
													break;
											}

											// Info is left as is after a successful move here,
											// whereas the tree-view path sets it to null; the
											// paste commands are disabled either way.
											RemoveTreeNode(Info[3]);
								
											HasPasted=true;
											PMT_Paste.Enabled=false;
											MN_Paste.Enabled=false;
										}
										else if(ShowErrorMsg(ErrorMsg))
										{
											WinAPI.SetForegroundWindow(this.Handle.ToInt32());
											HasPasted=true;
											PRMessageBox.Show(ErrorMsg.Msg,Strings.MsgBoxStr.InformationTitleMsg,
												MessageBoxButtons.OK,
												MessageBoxIcon.Asterisk);					
										}
									}
								}

								// The target project is passed to ExpandProjectNode with
								// SelProjNode.
								Pparameter=new PM_ProjectCommandParameter();
								Pparameter.ProjcetID=CurProNode.ProjectID;
								ExpandProjectNode(Pparameter,SelProjNode);
							}
						}						
					}
				}
				else
				{
				}//end if(Info.Length==4)
			}
			else
			{
			}//end if(Info!=null && Info.Length>0)
		}
		#endregion
		#region Move
		/// <summary>
		/// Records a cut of one document in Info through CutToClipboard and shows its cut icon. The
		/// file is moved only when paste calls CutProFile. Any exception ends in the empty catch
		/// with nothing recorded.
		/// </summary>
		private void MN_Cut_Click(object sender, System.EventArgs e)
		{							
			try
			{				
				TreeNode CurNode=treeView1.SelectedNode;
				ProjectInfo CurProItem=null;
				string DocName=null;
				string DocSourcePath=null;
					
				// If the handle is above zero, either branch sends PowerPoint_CloseCutDoc with the
				// project ID instead, and no cut is recorded.
				int LSHwnd=GetWindowHandle.GetPowerReuseHandle();

				if(treeView1.Focused)
				{
					// For a node without a parent, CurProItem stays null; the next line throws and
					// the catch ends the command.
					if(CurNode.Parent!=null)
					{//document node selected							
						CurProItem=CurNode.Parent.Tag as ProjectInfo;
						DocName=CurNode.Name;
					}
					CurProID=CurProItem.ProjectID;

					if(LSHwnd>0)
					{
						string LSMsg=ActionID.PowerPoint_CloseCutDoc.ToString()+Separate+CurProID;
						PowerReuseUtilities.SendMsgToApplication(LSHwnd,LSMsg);
						return;
					}//------need to shut the doc object like included happened

					// Tree cuts build the path from ProjectPath plus the node Tag, while copy uses
					// the project node's Name plus Tag.
					CutFileNode=CurNode;
					DocSourcePath=CurProItem.ProjectPath+CurNode.Tag;
					CutToClipboard(CurProID,DocName,DocSourcePath);
					//--------Dot effect
					SetDocobjectCutStyle();
					// CutTVorLV tells paste whether to clear CutFileNode or CutLVItemNode and
					// where to restore the icon.
					CutTVorLV=CutType.fromTView;
				}
				else if(listViewEx1.Focused)
				{
					if(CurNode.Level!=1 && SelProjNode!=null)
					{
						CurNode=SelProjNode;
					}
					CurProItem=CurNode.Tag as ProjectInfo;
					// Uses the focused item, whereas copy uses the first selected item.
					string SelText=listViewEx1.FocusedItem.Text;//selected item
					DocName=SelText;
					CurProID=CurProItem.ProjectID;
					if(LSHwnd>0)
					{
						string LSMsg=ActionID.PowerPoint_CloseCutDoc.ToString()+Separate+CurProID;
						PowerReuseUtilities.SendMsgToApplication(LSHwnd,LSMsg);
						return;
					}//------need to shut the doc object like included happened
					// If no document node has this name, DocSourcePath stays null and paste
					// ignores the cut.
					if(CurNode.Nodes.Count>0)
					{
						foreach(TreeNode SeleNode in CurNode.Nodes)
						{
							if(SeleNode.Name==SelText)
							{
								CutLVItemNode=SeleNode;
								DocSourcePath=SeleNode.Parent.Name+SeleNode.Tag;
								break;
							}
						}
					}

					CutToClipboard(CurProID,DocName,DocSourcePath) ;						
					//--------Dot effect
					SetDocobjectCutStyle();
					CutTVorLV=CutType.fromLView;
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Gives the cut document its cut icon and saves the normal index in HasCutNodeItem, after
		/// restoring any earlier cut node or item. Images 3, 4 and 5 are the cut forms of 0, 1 and
		/// 2 for Word, Excel and PowerPoint; an Excel node saves 1 and shows 4. It reads focus, so
		/// it must run while the control that started the cut still has it.
		/// </summary>
		private void SetDocobjectCutStyle()
		{			
			DocType CurDocType=DocType.Null;
			if(treeView1.Focused)
			{
				if(HasCutNodeItem.LVCutItem!=null)
				{
					HasCutNodeItem.LVCutItem.ImageIndex=HasCutNodeItem.ItemImageIndex;
					HasCutNodeItem.LVCutItem=null;
				}
				if(HasCutNodeItem.HasCutNode!=null)
				{
					HasCutNodeItem.HasCutNode.SelectedImageIndex=HasCutNodeItem.NodeImageIndex;
					HasCutNodeItem.HasCutNode.ImageIndex=HasCutNodeItem.NodeImageIndex;
					HasCutNodeItem.HasCutNode=null;
				}
				
				HasCutNodeItem.HasCutNode=treeView1.SelectedNode;				
				// The type comes from the node Name; a type outside the three cases leaves both
				// images unchanged.
				CurDocType=PowerReuseUtilities.GetDocType(treeView1.SelectedNode.Name);					
				switch(CurDocType)
				{
					case DocType.Word:					
						HasCutNodeItem.NodeImageIndex=0;
						HasCutNodeItem.HasCutNode.SelectedImageIndex=3;
						treeView1.SelectedNode.ImageIndex=3;
						break;
					case DocType.Excel:
						HasCutNodeItem.NodeImageIndex=1;
						HasCutNodeItem.HasCutNode.SelectedImageIndex=4;
						treeView1.SelectedNode.ImageIndex=4;
						break;
					case DocType.PowerPoint:
						HasCutNodeItem.NodeImageIndex=2;
						HasCutNodeItem.HasCutNode.SelectedImageIndex=5;
						treeView1.SelectedNode.ImageIndex=5;
						break;
				}
				treeView1.Refresh();
			}
			else if(listViewEx1.Focused)
			{
				if(HasCutNodeItem.HasCutNode!=null)
				{
					HasCutNodeItem.HasCutNode.SelectedImageIndex=HasCutNodeItem.NodeImageIndex;
					HasCutNodeItem.HasCutNode.ImageIndex=HasCutNodeItem.NodeImageIndex;
					HasCutNodeItem.HasCutNode=null;
				}
				if(HasCutNodeItem.LVCutItem!=null)
				{
					HasCutNodeItem.LVCutItem.ImageIndex=HasCutNodeItem.ItemImageIndex;
					HasCutNodeItem.LVCutItem=null;
				}
				CurDocType=PowerReuseUtilities.GetDocType(listViewEx1.FocusedItem.Text);
				switch(CurDocType)
				{
					case DocType.Word:
						HasCutNodeItem.ItemImageIndex=0;
						listViewEx1.FocusedItem.ImageIndex=3;
						break;
					case DocType.Excel:
						HasCutNodeItem.ItemImageIndex=1;
						listViewEx1.FocusedItem.ImageIndex=4;
						break;
					case DocType.PowerPoint:
						HasCutNodeItem.ItemImageIndex=2;
						listViewEx1.FocusedItem.ImageIndex=5;
						break;
				}
				// Recorded after the restore above, so that restore acts only on the previous
				// item.
				HasCutNodeItem.LVCutItem=listViewEx1.FocusedItem;
				listViewEx1.Refresh();
			}
		}
		
		/// <summary>
		/// Fills Info in the same four-slot layout as MN_Copy_Click, with Cut in slot 0. Clearing
		/// HasPasted marks a cut waiting to be pasted.
		/// </summary>
		private void CutToClipboard(string CorProID,string DocName,string FullPath)
		{
			Info=new string[4];
			Info[0]=CutOrCopy.Cut.ToString();
			Info[1]=CorProID;
			Info[2]=DocName;
			Info[3]=FullPath;
			HasPasted=false;
		}
		#endregion
	}
}
