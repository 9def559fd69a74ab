/*
 * Shows a folder's contents in a details-view list in which each item carries a FileType tag and
 * an icon index from a shared IconManager. GotoFolder is the one method that loads items, and
 * every other route reaches it: the Path setter, parent and root navigation, refresh, double-click
 * and the Enter key. The special root path lists the logical drives instead of a folder. A
 * successful load stores the path and raises PathChanged, while a failure shows an error and falls
 * back to the root listing.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Torvomex;

namespace Torvomex
{
	public class FileListBox : ListView
	{
		/// <summary>
		/// Width kept free beside the single column, so a 200-pixel control gets a 178-pixel Name
		/// column.
		/// </summary>
		private const int SCROLLWIDTH	= 22;
		/// <summary>
		/// The root is a pseudo path meaning "list the drives" and is also the starting path.
		/// </summary>
		private const string ROOT		= "\\";
		private const string WACK		= "\\";

		private System.ComponentModel.IContainer components;

		public ImageList IconList;
		public IconManager IconMan;

		EventHandler pathChanged;
		string path					= ROOT;

		public FileListBox()
		{
			// required to initialize designer values
			this.InitializeComponent();

			Columns.Add("Name",Width-SCROLLWIDTH,HorizontalAlignment.Left);

			// InitializeComponent has to run first, because it creates IconList, which this
			// assignment and the IconManager need.
			SmallImageList	= IconList;
			// Image 0 of the resource stream becomes the parent-folder icon, and IconManager
			// appends its folder and file icons after the loaded images.
			IconMan			= new IconManager(this.IconList,0);
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
			this.components		= new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FileListBox));
			this.IconList		= new System.Windows.Forms.ImageList(this.components);
			// 
			// IconList
			// 
			this.IconList.ImageSize			= new System.Drawing.Size(16, 16);
			this.IconList.ImageStream		= ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("IconList.ImageStream")));
			this.IconList.TransparentColor	= System.Drawing.Color.Transparent;
			this.HeaderStyle				= ColumnHeaderStyle.None;
			this.Size						= new System.Drawing.Size(80,80);
			this.View						= View.Details;
			this.KeyDown					+= new KeyEventHandler(this.FileListBox_KeyDown);
			
			this.SizeChanged				+= new EventHandler(this.FileListBox_SizeChanged);
			this.DoubleClick				+= new EventHandler(this.FileListBox_DoubleClick);
		}
		#endregion


		[Browsable(true)]
		public string Path
		{
			get
			{
				return path;
			}
			set
			{
				GotoFolder(value);
			}
		}
	
		public event EventHandler PathChanged
		{
			add{pathChanged+=value;}
			remove{pathChanged-=value;}
		}
		private void OnPathChanged()
		{
			if(pathChanged!=null)
				pathChanged(this,EventArgs.Empty);
		}

		/// <summary>
		/// Hidden from the designer so that listed entries are never serialized into form code,
		/// since items come from GotoFolder.
		/// </summary>
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ListView.ListViewItemCollection Items
		{
			get{return base.Items;}
		}
	
		#region Features
		/// <summary>
		/// The trailing backslash lets callers join names by concatenation, so "C:\Docs" becomes
		/// "C:\Docs\" and an empty string becomes the root.
		/// </summary>
		public void GotoFolder(string folder)
		{
			// ensure that we have a wack at end
			if(!folder.EndsWith(WACK))
				folder+=WACK;

			// remove all items
			this.BeginUpdate();
			// BeginUpdate suspends redrawing until EndUpdate, so the list is rebuilt without
			// flicker.
			this.Items.Clear();

			ListViewItem item;
			bool anyProblems=false;

			if(folder==ROOT)
			{
				// add drives
				foreach(string drive in Directory.GetLogicalDrives())
				{
					item=this.Items.Add(drive,IconMan.IconIndexForDrive(drive));
					item.Tag=FileType.Drive;
				}
			}
			else
			{
				// add parent directory
				item=this.Items.Add("..",IconMan.GenericIconIndexForParent);
				// GetFileType reads the Tag back later to choose the double-click action.
				item.Tag=FileType.Parent;

				DirectoryInfo dir=new DirectoryInfo(folder);
				if(dir!=null)
				{
					try 
					{
						foreach(DirectoryInfo subDir in dir.GetDirectories())
						{
							if((subDir.Attributes&FileAttributes.Hidden)!=FileAttributes.Hidden)
							{
								item=this.Items.Add(subDir.Name,IconMan.GenericIconIndexForFolder);
								item.Tag=FileType.Folder;
							}
						}
						foreach(FileInfo file in dir.GetFiles())
						{
							if((file.Attributes&FileAttributes.Hidden)!=FileAttributes.Hidden)
							{
								item=this.Items.Add(file.Name,IconMan.IconIndexForFile(file.Name));
								item.Tag=FileType.File;
							}
						}
					}
					catch(Exception)
					{
						// Items added before the failure stay in the list until GotoRoot below
						// replaces them.
						anyProblems=true;
					}
				}
				else
				{
					anyProblems=true;
				}
			}

			this.EndUpdate();

			// On failure the stored path is left as it was, and GotoRoot then raises PathChanged
			// for the root.
			if(anyProblems)
			{
				MessageBox.Show(this,string.Format("Error browsing to folder '{0}'",folder),"Error",MessageBoxButtons.OK,MessageBoxIcon.Error);
				GotoRoot();
			}
			else
			{
				path=folder;
				OnPathChanged();
			}
		}
		public void GotoParent()
		{
			if(Path==ROOT) 
				return;
			
			DirectoryInfo dirInfo=new DirectoryInfo(Path);
			// For a drive root such as "C:\" Parent is null, so going up leads to the drive list.
			if(dirInfo.Parent!=null)
				GotoFolder(dirInfo.Parent.FullName);
			else
				GotoRoot();
		}
		public void GotoRoot()
		{
			GotoFolder(ROOT);
		}
		public void RefreshFolder()
		{
			GotoFolder(Path);
		}
		#endregion Features


		#region Static Helpers
		/// <summary>
		/// The Tag must have been set by GotoFolder, because the cast fails for items without a
		/// FileType tag.
		/// </summary>
		public static FileType GetFileType(ListViewItem item)
		{
			return(FileType)item.Tag;
		}
		#endregion Static Helpers

		#region Events Implementation
		private void FileListBox_SizeChanged(object sender, EventArgs e)
		{
			Columns[0].Width=Width-SCROLLWIDTH;
		}
		private void FileListBox_DoubleClick(object sender, EventArgs e)
		{
			if(this.SelectedItems.Count>0)
			{
				ListViewItem item=this.SelectedItems[0];
				// Only parent, drive and folder items navigate, and file items are ignored.
				if(GetFileType(item)==FileType.Parent)
					GotoParent();
				else if(GetFileType(item)==FileType.Drive)
					GotoFolder(item.Text);
				else if(GetFileType(item)==FileType.Folder)
					GotoFolder(Path+item.Text);
			}
		}
		private void FileListBox_KeyDown(object sender, KeyEventArgs e)
		{
			if(e.KeyData==Keys.Enter)
				this.FileListBox_DoubleClick(null,null);
			if(e.KeyData==Keys.Back)
				this.GotoParent();
		}
		#endregion Events Implementation
	}
}
