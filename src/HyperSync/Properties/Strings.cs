namespace HyperSync.Properties
{
    /// <summary>
    /// Fixed texts of the program: messages, settings section and key names, and addresses.
    /// </summary>
    internal static class Strings
    {
        // Settings sections and keys (application.ini).
        internal const string AdvancedOptions = "application";
        internal const string AdaptivePush = "adaptive_uploads";
        internal const string ErrorSubmission = "auto_error_submit";
        internal const string PRIMARY_FOLDERS = "preferences";
        internal const string GARVALOR_ROOT_FOLDER = "syncallsinglefolder";
        internal const string DOWNLOADS_FOLDER = "syncallmediafolder";
        internal const string ALTERNATIVE_VIDEO = "alternate_videos";
        internal const string GARVALOR = "settings";
        internal const string HyperbaseUsername = "HyperSpinUser";
        internal const string HyperbasePassword = "HyperSpinPass";
        internal const string EmuMoviesUsernam = "EmuMoviesUser";
        internal const string EmuMoviesPasswor = "EmuMoviesPass";
        internal const string uri = "Avatar";
        internal const string False = "";
        internal const string MyPassPhrase = "YOUR_SALT_HERE";

        // Sign-in link captions.
        internal const string LOGIN = "sign in";
        internal const string LOGOUT = "account";

        // Addresses and fixed values.
        internal const string clients11dropboxcom = "clients1.dropbox.com";
        internal const string httpnewgarvalorfinalwa = "http://new.garvalor.example/final/wall.txt";
        internal const string httpwwwwhatismyi = "http://www.whatismyip.example/";
        internal const string ValueString = "value";
        internal const string QuoteString = "\"";
        internal const string abc = "abc";
        internal const string Empty = "";
        internal const string Mps = " Mps";

        // Messages.
        internal const string AN_ERROR_OCCURED_TRYIN = "An error occurred trying to set the status text.";
        internal const string AN_ERROR_OCCURRED_TRYI = "An error occurred trying to show the progress spinner.";
        internal const string AccountsClosedAnd = "Accounts closed and saved, signing in again.";
        internal const string AnErrorOccurred = "An error occurred while checking the internet connection.";
        internal const string AnErrorOccurred1 = "An error occurred while updating the throttle speed.";
        internal const string AttemptingToLo = "Attempting to log in to EmuMovies.";
        internal const string AttemptingToLo1 = "Attempting to locate the web API.";
        internal const string BACKGROUND_WORKER_STARTUP_DO_WOR = "Background worker startup DoWork started.";
        internal const string BROWSING_FOR_LOCATION = "Browsing for location of the HyperSpin folder.";
        internal const string BROWSING_FOR_LOCATION1 = "Browsing for location of the media folder.";
        internal const string COULDNTHIDEDAD = "Couldn't update the account link text.";
        internal const string CompletedSucces = "Completed successfully.";
        internal const string CouldNotDownlo = "Could not download from EmuMovies: the login failed.";
        internal const string CouldNotDownlo1 = "Could not download membership details: no HyperSpin account is stored.";
        internal const string Created = "Created the profile image.";
        internal const string DidNotSelectFol = "Did not select folder for HyperSpin.";
        internal const string DidNotSelectFol1 = "Did not select folder for media.";
        internal const string ERROR = "Error";
        internal const string ERROR_FAILED_TO_REACH = "Error: failed to reach the news server.";
        internal const string ERROR_OCCURED_TRYING_TO = "Error occurred trying to show or hide the status text.";
        internal const string ERROR_OCCURED_TRYING_TO1 = "Error occurred trying to update the news.";
        internal const string ERROR_OCCURED_TRYING_TO2 = "Error occurred trying to choose the HyperSpin folder.";
        internal const string ERROR_OCCURED_TRYING_TO3 = "Error occurred trying to choose the media folder.";
        internal const string ERROR_SAVING_ALTERNATI = "Error saving the alternate videos setting.";
        internal const string ERROR_SOMETHING_WENT_WRON = "Error: something went wrong, the settings file is missing.";
        internal const string EitherYouDontH = "Either you don't have an internet connection or the web API is not available.";
        internal const string EnteringLoadN = "Entering LoadNewsFeed.";
        internal const string EnteringUpdatePh = "Entering UpdatePhoto.";
        internal const string ErrorConnectingT = "Error connecting to the account service.";
        internal const string ErrorSavingAdap = "Error saving the adaptive uploads setting.";
        internal const string ErrorSavingErro = "Error saving the error submission setting.";
        internal const string FailedToLoadNe = "Failed to load news: {0}";
        internal const string FailedToLoginI = "Failed to log in. Incorrect username or password, or no membership.";
        internal const string FollowingArtifactsDoNot = "Following artifacts do not exist";
        internal const string HyperSyncYouA = "HyperSync: you are not a Gold or Platinum member.";
        internal const string IMPORTANTCOMPLETE = "IMPORTANT: Complete internet access is needed. Check your connection and restart HyperSync.";
        internal const string LoginNotValid = "Login not valid. Please check your EmuMovies username and password.";
        internal const string LoginSuccessfulH = "Login successful. Hello {0}.";
        internal const string LoginSuccessfulH1 = "Login successful. HyperSpin membership: {0}.";
        internal const string NoInternetConn = "No internet connection";
        internal const string OBTAINING_ACCOUNTS = "Obtaining accounts...";
        internal const string OBTAINING_EMUMOVIES_ACCOUNT_IN = "Obtaining EmuMovies account information...";
        internal const string OBTAINING_NEWS = "Obtaining news...";
        internal const string OpeningAccounts = "Opening accounts.";
        internal const string PleaseContactYo = "Please contact your HyperSpin administrator if you believe this is a mistake.";
        internal const string ProfileImageDoe = "Profile image does not exist.";
        internal const string Selected = "Selected: {0}";
        internal const string SubmitErrorOnlyi = "Submit an error report only if the problem remains after restarting HyperSync.";
        internal const string THE_SETTINGS_FILE_WAS_NOT_ = "The settings file was not found.";
        internal const string ThereIsNoSe = "There is no settings file.";
        internal const string ThereWasAnErr = "There was an error";
        internal const string ValueFailed = "Value failed to load: the public IP address.";
        internal const string WarningThereIsA = "Warning: there is a problem with your account";
        internal const string WebAPIIsAvaila = "Web API is available.";
        internal const string WebAPIIsNotAva = "Web API is not available.";
        internal const string YouHaveBeenBa = "You have been banned.";
        internal const string YouHaveBeenBa1 = "You have been banned";
    }
}
