// Stand-in for Acr.UserDialogs (native alerts, toasts and loading overlays): the members the
// app calls. Nothing is drawn; what would be shown is kept in Shown, and the loading overlay's
// state in IsLoading, so a run can read what the user would have seen.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading.Tasks;

namespace Acr.UserDialogs
{
    public enum ToastPosition
    {
        Default,
        Bottom,
        Top
    }

    public class ToastConfig
    {
        public ToastConfig(string message) => Message = message;

        public string Message { get; }
        public ToastPosition Position { get; set; }
        public Color MessageTextColor { get; set; }
        public Color BackgroundColor { get; set; }
        public TimeSpan Duration { get; set; }
    }

    public class ConfirmConfig
    {
        public string Title { get; set; }
        public string Message { get; set; }
        public string OkText { get; set; }
        public string CancelText { get; set; }
        public bool IsBlockingAlert { get; set; }
    }

    public interface IUserDialogs
    {
        void Alert(string message, string title = null, string okText = null);
        Task AlertAsync(string message, string title = null, string okText = null);
        void Toast(ToastConfig config);
        void Toast(string message);
        void ShowLoading(string title = null);
        void HideLoading();
        void Hide();
    }

    public class UserDialogs : IUserDialogs
    {
        public static IUserDialogs Instance { get; set; } = new UserDialogs();

        /// <summary>Every alert and toast message, in the order they were shown.</summary>
        public List<string> Shown { get; } = new List<string>();

        public bool IsLoading { get; private set; }

        public void Alert(string message, string title = null, string okText = null) => Shown.Add(message);

        public Task AlertAsync(string message, string title = null, string okText = null)
        {
            Shown.Add(message);
            return Task.CompletedTask;
        }

        public void Toast(ToastConfig config) => Shown.Add(config.Message);

        public void Toast(string message) => Shown.Add(message);

        public void ShowLoading(string title = null) => IsLoading = true;

        public void HideLoading() => IsLoading = false;

        public void Hide() => IsLoading = false;
    }
}
