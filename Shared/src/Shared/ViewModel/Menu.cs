/*
 * Builds the menu for the current node by copying the document repository's menu items into the
 * shared CurrentMenu collection.
 */
using Repo = Shared.DataAccessLayer.DocumentRepository;
using FileRepo = Shared.DataAccessLayer.FileRepository;
using PlatformRepo = Shared.DataAccessLayer.PlatformSpecificInfoRepository;
using System.Collections.ObjectModel;
using System;

namespace Shared.ViewModel
{
    public class Menu : Base
    {
        private static readonly Menu _menu = new Menu();

        private Menu()
        {
            // CurrentMenu is static but is created here, when the shared instance is built.
            CurrentMenu = new ObservableCollection<MenuItem>();
        }

        public static Menu Mnu
        {
            get
            {
                return _menu;
            }
        }

        public static ObservableCollection<MenuItem> CurrentMenu
        {
            get;
            set;
        }

        /// <summary>
        /// A node that is not found leaves the previous menu in place. Otherwise the list is
        /// cleared and rebuilt in the menu's item order.
        /// </summary>
        public void NavigatedTo(string id)
        {
            if (Repo.Repository.GetNode(id) != null)
            {
                CurrentMenu.Clear();
                Model.Menu menu = Repo.Repository.GetMenu(Repo.Repository.GetNode(id).Menu);
                foreach (Model.MenuItem menuItem in menu.Items)
                {
                    MenuItem currentMenu = new MenuItem();
                    currentMenu.Label = menuItem.Label;
                    currentMenu.Icon = menuItem.Icon;
                    // The model action is cast numerically to Actions, so both enums must keep the
                    // same underlying values.
                    currentMenu.Action = (Actions)menuItem.Action;
                    currentMenu.Page = menuItem.Page;
                    currentMenu.Subject = menuItem.Subject;
                    currentMenu.Body = menuItem.Body;
                    CurrentMenu.Add(currentMenu);
                }
            }
        }
    }
}
