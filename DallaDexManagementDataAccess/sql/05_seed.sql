-- Management database: the rows the code assumes.

-- read once by DatabaseExceptionHandler: procedures raise 50000 + n, so the offset is -50000
INSERT INTO Db_System_Options(db_log_method, db_log_level, db_version, db_version_date, db_msg_offset)
	VALUES (NULL, NULL, '1.0', NOW(), -50000);

-- a negative size or history means no limit
INSERT INTO System_Options(max_db_size, usage_history, default_content_path)
	VALUES (-1, -1, NULL);

-- the first account authority: the directory's domain, read through the service account (its
-- password is AccountQueries.EncryptPassword("Passw0rd!"))
INSERT INTO Data_Sources(data_source_id, data_source_type, odbc_driver, username, password, hostname, port, service_name)
	VALUES (1, 'ADS', NULL, 'svc-dalladex', 'nkh/8mqtmE1ZVAtVBRc/EIAGUtu/iu0h', NULL, NULL, NULL);
INSERT INTO Account_Authorities(domain_id, domain_name, data_source_id)
	VALUES (1, 'corp.dalladex.test', 1);

-- the administrators: members of this group
INSERT INTO Role_Assignments(role, group_ref, domain_id)
	VALUES ('ADMIN', 'CORP\\DallaDex Admins', 1);

-- the code lists the console offers (short_desc is the text it shows)
INSERT INTO Codes(lang_id, code_type, code, short_desc, description) VALUES
	(1, 'module_type', 'AUTHENTIC', 'Authentication', 'Authenticates the user'),
	(1, 'module_type', 'AUTHORIZE', 'Authorization', 'Checks the user''s access to the application'),
	(1, 'module_type', 'LICENSE', 'Licensing', 'Checks out a license for the session'),
	(1, 'module_type', 'METER', 'Metering', 'Records the session''s usage'),
	(1, 'module_type', 'RTSPHND', 'RTSP handler', 'Handles RTSP requests'),
	(1, 'module_type', 'HTTPHND', 'HTTP handler', 'Handles HTTP requests'),
	(1, 'module_type', 'CUSTOM', 'Custom', 'A module of one''s own'),
	(1, 'module_type', 'LOGGER', 'Logging', 'Writes the server''s log'),
	(1, 'library_file_AUTHENTIC', 'ddauthn.dll', 'Authentication module', NULL),
	(1, 'library_file_AUTHORIZE', 'ddauthz.dll', 'Authorization module', NULL),
	(1, 'library_file_METER', 'ddmeter.dll', 'Metering module', NULL),
	(1, 'library_file_LICENSE', 'ddlicense.dll', 'Licensing module', NULL),
	(1, 'auth_method', 'SSPI', 'Windows authentication', NULL),
	(1, 'auth_method', 'ANONYMOUS', 'Anonymous', NULL),
	(1, 'lic_method', 'AUDIT', 'Audit', 'Records license use without refusing sessions'),
	(1, 'client_log_level', '0', 'None', NULL),
	(1, 'client_log_level', '1', 'Errors', NULL),
	(1, 'client_log_level', '2', 'Warnings', NULL),
	(1, 'client_log_level', '3', 'Information', NULL),
	(1, 'client_log_level', '4', 'Verbose', NULL),
	(1, 'log_method', 'FILE', 'Text file', NULL),
	(1, 'log_method', 'SQL', 'Database', NULL),
	(1, 'log_level', '1', 'Errors', NULL),
	(1, 'log_level', '2', 'Warnings', NULL),
	(1, 'log_level', '3', 'Information', NULL),
	(1, 'log_level', '4', 'Verbose', NULL),
	(1, 'log_level', '5', 'Debug', NULL),
	(1, 'odbc_driver', 'SQL Server', 'SQL Server', NULL);
