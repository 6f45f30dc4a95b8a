/*
 * Keeps an observable list of workspace view models with a current-item cursor, starting with one
 * resolved by name from the Unity container. Each added workspace's close request is hooked, and
 * the hook is removed when the workspace leaves the list. Closing disposes the workspace and
 * removes it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using Common.ViewModelBase;
using System.Collections.Specialized;
using System.ComponentModel;
using Microsoft.Practices.Unity;
using Common.Event;
using System.Windows.Data;
using AllSysSetting.ViewModel;
using GlobalParametersSetting.ViewModel;

namespace SysConfig.ViewModel {
	public class NavigationTwoHeaderVm {
		private IUnityContainer _unity;
		private ObservableCollection<BaseViewModel> _workspaces;

		private ICollectionView collectionView;
		public NavigationTwoHeaderVm(IUnityContainer unity) {
			_unity = unity;
			AllSettingVm allVm = _unity.Resolve<AllSettingVm>("AllSettingVm");
			Workspaces.Add(allVm);

			// collectionView is still null here, so no move happens; the default view created next
			// makes the first item, allVm, current.
			this.SetActiveWorkspace(allVm);

			// This is the default view, shared with bindings to the same collection, so its
			// current item follows the selected workspace.
			this.collectionView = CollectionViewSource.GetDefaultView(this.Workspaces);
			this.collectionView.CurrentChanged += new EventHandler(collectionView_CurrentChanged);
		}
		private void collectionView_CurrentChanged(object sender, EventArgs e) {
			var collectionView = sender as ListCollectionView;
			if (collectionView.CurrentItem is GlobalSettingVm) {
				Console.WriteLine("PutInGoodsViewModel");
			}
		}
		private void AddNavigation(object sender, CustomEventArgs e) {
			// Matching by display name means a repeated name reactivates the open workspace
			// instead of adding e.Obj.
			BaseViewModel workspace = this.Workspaces.FirstOrDefault(vm => vm.DisPlayName == e.DisPlayName);
			if (workspace == null) {
				workspace = e.Obj as BaseViewModel;
				workspace.DisPlayName = e.DisPlayName;
				this.Workspaces.Add(workspace);
			}
			this.SetActiveWorkspace(workspace);
		}
		public ObservableCollection<BaseViewModel> Workspaces {
			get {
				if (_workspaces == null) {
					_workspaces = new ObservableCollection<BaseViewModel>();
					_workspaces.CollectionChanged += this.OnWorkspacesChanged;
				}
				return _workspaces;
			}
		}
		private void OnWorkspacesChanged(object sender, NotifyCollectionChangedEventArgs e) {
			// Added items get the close handler and removed items lose it, so removed workspaces
			// keep no handler from this object.
			if (e.NewItems != null && e.NewItems.Count != 0)
				foreach (BaseViewModel workspace in e.NewItems)
					workspace.RequestClose += this.OnWorkspaceRequestClose;

			if (e.OldItems != null && e.OldItems.Count != 0)
				foreach (BaseViewModel workspace in e.OldItems)
					workspace.RequestClose -= this.OnWorkspaceRequestClose;
		}
		private void SetActiveWorkspace(BaseViewModel workspace) {
			if (collectionView != null) {
				this.collectionView.MoveCurrentTo(workspace);
			}
		}
		private void OnWorkspaceRequestClose(object sender, EventArgs e) {
			BaseViewModel workspace = sender as BaseViewModel;
			// Remove raises CollectionChanged, which unhooks RequestClose in OnWorkspacesChanged.
			workspace.Dispose();
			this.Workspaces.Remove(workspace);
		}
	}
}
