@echo off
rem Registers BriviRen.Synchronizer as a Windows service through its installer and starts it.
rem BriviRenBootstrapper.UpgradeSyncTool puts the quoted path of BriviRen.Synchronizer.exe in place of the placeholder below before the run.
set INSTALLUTIL=%SystemRoot%\Microsoft.NET\Framework\v4.0.30319\InstallUtil.exe
net stop BriviRen-DataSync-VALVORIA
%INSTALLUTIL% /u %1%
%INSTALLUTIL% %1%
net start BriviRen-DataSync-VALVORIA
