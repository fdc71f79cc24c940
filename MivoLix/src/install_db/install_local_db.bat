@echo off
rem Creates the terminal's store database on the SQL Server given as the first argument (first-start wizard,
rem "Overwrite the database") and runs the shipped table script in it, logging to db_log.txt here.
rem The database is the terminal's default (Config.cs); the script leaves existing tables alone.
set DB=briviren_rms_valvoria
sqlcmd -S "%~1" -E -b -Q "IF DB_ID(N'%DB%') IS NULL CREATE DATABASE [%DB%]" > "%~dp0db_log.txt" 2>&1
sqlcmd -S "%~1" -E -b -d %DB% -i "%~dp0..\sql\RmsDatabase.sql" >> "%~dp0db_log.txt" 2>&1
