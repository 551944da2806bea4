/*
 * Shows one loaded Crystal report as a TreeView node, with a child node for each parameter that is
 * to be shown. The report document comes in through the constructor. Assigning ReportFile then
 * sets the node text to the last path piece and builds ParametersNode children from the document's
 * parameter fields, so the document must be fully loaded before ReportFile is set.
 */
#region NameSpaces

using System;
using System.Windows;
using System.Windows.Forms;
using CrystalDecisions.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
#endregion

namespace ReportProxy
{
	/// ******************************************************************************
	/// ReportNode class
	/// this class is used for represent Report resources on the TreeView
	/// ******************************************************************************
	public class ReportNode : System.Windows.Forms.TreeNode
	{
		#region declarations
		private ReportDocument _Doc = new ReportDocument();
		private string _ReportFile;
		private bool missingParameters;
		#endregion


		#region ReportNode
		/// <summary>
		/// ReportNode
		/// </summary>
		/// <param name="Doc"></param>
		/// <param name="MissingParameters"></param>
		public ReportNode(ReportDocument Doc,bool MissingParameters)
		{
			_Doc = Doc;
			missingParameters = MissingParameters;
				
		}

		/// <summary>
		/// ReportFile
		/// </summary>
		public string ReportFile
		{ 
			get{ return _ReportFile;}
			set
			{
				_ReportFile = value;
				// Uses the piece after the last character with code 92 as the label.
				Text = _ReportFile.Split((char)92)[_ReportFile.Split((char)92).Length -1];
				//for every parameter create a node
				for (int i =0;i < _Doc.ParameterFields.Count;i++)
				{
					// Only parameters that are not linked and whose ReportName is empty get a
					// node; with missingParameters true, only those with no current values.
					if(!_Doc.DataDefinition.ParameterFields[i].IsLinked()
						&& _Doc.DataDefinition.ParameterFields[i].ReportName == "" )
					{
						if(missingParameters)
						{
							if(_Doc.DataDefinition.ParameterFields[i].CurrentValues.Count == 0)
							{
								ParametersNode paramsNode = new ParametersNode();
								paramsNode.Parameter = _Doc.ParameterFields[i];
								paramsNode.setNode();
								this.Nodes.Add(paramsNode);
							}
						}
						else
						{
							ParametersNode paramsNode = new ParametersNode();
							paramsNode.Parameter = _Doc.ParameterFields[i];
							paramsNode.setNode();
							this.Nodes.Add(paramsNode);
						}

					}

				}
			}
		}
		#endregion
			
			
	}		
}
