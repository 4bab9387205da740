-- Management database: tables (MariaDB 10.11). Table names are spelled as the code spells them
-- (MariaDB on Linux compares them case-sensitively). Types give the CLR types the readers cast
-- to: INT -> int, SMALLINT -> short, TINYINT UNSIGNED -> byte, BOOLEAN -> bool,
-- CHAR(36) -> Guid, DATETIME -> DateTime. The named UK_*/FK_*/PK_* constraints are the ones
-- 001's DatabaseExceptionHandler finds in the server's error messages.

CREATE TABLE Data_Sources (
	data_source_id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
	data_source_type VARCHAR(10) NOT NULL,
	odbc_driver VARCHAR(64) NULL,
	username VARCHAR(256) NOT NULL,
	-- base64 of the DES-encrypted password (AccountQueries.EncryptPassword)
	password VARCHAR(512) NOT NULL,
	hostname VARCHAR(256) NULL,
	port INT NULL,
	service_name VARCHAR(64) NULL
) ENGINE=InnoDB;

CREATE TABLE Account_Authorities (
	domain_id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
	domain_name VARCHAR(256) NOT NULL,
	data_source_id INT NOT NULL,
	CONSTRAINT UK_ACCOUNT_AUTHORITIES_1 UNIQUE (domain_name),
	CONSTRAINT FK_ACCOUNT_AUTHORITIES_2_DATA_SOURCES FOREIGN KEY (data_source_id) REFERENCES Data_Sources (data_source_id)
) ENGINE=InnoDB;

CREATE TABLE Role_Assignments (
	id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
	role VARCHAR(10) NOT NULL,
	group_ref VARCHAR(256) NOT NULL,
	domain_id INT NOT NULL,
	CONSTRAINT UK_ROLE_ASSIGNMENTS_1 UNIQUE (role, group_ref, domain_id)
) ENGINE=InnoDB;

CREATE TABLE Codes (
	lang_id SMALLINT NOT NULL,
	code_type VARCHAR(32) NOT NULL,
	code VARCHAR(64) NOT NULL,
	short_desc VARCHAR(32) NULL,
	description VARCHAR(512) NULL,
	PRIMARY KEY (lang_id, code_type, code)
) ENGINE=InnoDB;

-- one row
CREATE TABLE System_Options (
	max_db_size INT NOT NULL,
	usage_history SMALLINT NOT NULL,
	default_content_path VARCHAR(512) NULL
) ENGINE=InnoDB;

-- one row; db_msg_offset is added to a server error's number to give the application error
-- number (procedures raise 50000 + n, the offset is -50000)
CREATE TABLE Db_System_Options (
	db_log_method VARCHAR(10) NULL,
	db_log_level TINYINT UNSIGNED NULL,
	db_version VARCHAR(16) NULL,
	db_version_date DATETIME NULL,
	db_msg_offset INT NULL
) ENGINE=InnoDB;

CREATE TABLE Providers (
	provider_id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
	name VARCHAR(64) NOT NULL,
	client_log_level TINYINT UNSIGNED NOT NULL,
	expiration SMALLINT NOT NULL,
	renewal_interval SMALLINT NOT NULL,
	first_warning SMALLINT NOT NULL,
	final_warning SMALLINT NOT NULL,
	remove_expired_apps BOOLEAN NOT NULL,
	delay_remove SMALLINT NULL,
	manage_shortcuts BOOLEAN NOT NULL,
	dc_refresh BOOLEAN NOT NULL,
	dc_refresh_interval INT NULL,
	CONSTRAINT UK_PROVIDERS_1 UNIQUE (name)
) ENGINE=InnoDB;

CREATE TABLE Provider_Access (
	id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
	provider_id INT NOT NULL,
	group_ref VARCHAR(256) NOT NULL,
	domain_id INT NOT NULL,
	CONSTRAINT UK_PROVIDER_ACCESS_1 UNIQUE (provider_id, group_ref, domain_id),
	CONSTRAINT FK_PROVIDER_ACCESS_2_PROVIDERS FOREIGN KEY (provider_id) REFERENCES Providers (provider_id) ON DELETE CASCADE,
	CONSTRAINT FK_PROVIDER_ACCESS_2_ACCOUNT_AUTHORITIES FOREIGN KEY (domain_id) REFERENCES Account_Authorities (domain_id)
) ENGINE=InnoDB;

CREATE TABLE Net_Transports (
	provider_id INT NOT NULL,
	net_transport VARCHAR(10) NOT NULL,
	PRIMARY KEY (provider_id, net_transport),
	CONSTRAINT FK_NET_TRANSPORTS_2_PROVIDERS FOREIGN KEY (provider_id) REFERENCES Providers (provider_id) ON DELETE CASCADE
) ENGINE=InnoDB;

CREATE TABLE Server_Groups (
	server_group_id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
	name VARCHAR(64) NOT NULL,
	enabled BOOLEAN NOT NULL,
	provider_id INT NOT NULL,
	hostname VARCHAR(256) NULL,
	CONSTRAINT UK_SERVER_GROUPS_1 UNIQUE (name),
	CONSTRAINT FK_SERVER_GROUPS_2_PROVIDERS FOREIGN KEY (provider_id) REFERENCES Providers (provider_id)
) ENGINE=InnoDB;

CREATE TABLE Servers (
	server_id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
	name VARCHAR(64) NOT NULL,
	enabled BOOLEAN NOT NULL,
	hostname VARCHAR(256) NOT NULL,
	version VARCHAR(16) NOT NULL,
	root_path VARCHAR(512) NOT NULL,
	lic_file VARCHAR(512) NULL,
	num_threads TINYINT UNSIGNED NOT NULL,
	subagent_port INT NOT NULL,
	max_conn SMALLINT NOT NULL,
	cert_password VARCHAR(128) NULL,
	cert_filename VARCHAR(512) NULL,
	cert_key_filename VARCHAR(512) NULL,
	http_max_header_size SMALLINT NULL,
	http_max_body_size SMALLINT NULL,
	CONSTRAINT UK_SERVERS_1 UNIQUE (name)
) ENGINE=InnoDB;

CREATE TABLE DallaDex_Servers (
	server_id INT NOT NULL PRIMARY KEY,
	server_group_id INT NOT NULL,
	core_procs TINYINT UNSIGNED NOT NULL,
	core_timeout SMALLINT NOT NULL,
	rtp_min_port INT NOT NULL,
	rtp_max_port INT NOT NULL,
	rtsp_max_header_size SMALLINT NOT NULL,
	rtsp_max_body_size SMALLINT NOT NULL,
	fc_max_chunk_size INT NOT NULL,
	fc_max_block_size INT NOT NULL,
	fc_max_mem_alloc SMALLINT NOT NULL,
	fc_warn_mem_alloc SMALLINT NOT NULL,
	CONSTRAINT FK_DALLADEX_SERVERS_2_SERVERS FOREIGN KEY (server_id) REFERENCES Servers (server_id) ON DELETE CASCADE,
	CONSTRAINT FK_DALLADEX_SERVERS_2_SERVER_GROUPS FOREIGN KEY (server_group_id) REFERENCES Server_Groups (server_group_id)
) ENGINE=InnoDB;

-- MariaDB names a PRIMARY KEY 'PRIMARY' in its messages, so the key is a named UNIQUE
CREATE TABLE Protocol_Ports (
	server_id INT NOT NULL,
	protocol VARCHAR(10) NOT NULL,
	port INT NOT NULL,
	CONSTRAINT PK_PROTOCOL_PORTS UNIQUE (server_id, protocol),
	CONSTRAINT UK_PROTOCOL_PORTS_1 UNIQUE (server_id, port),
	CONSTRAINT FK_PROTOCOL_PORTS_2_SERVERS FOREIGN KEY (server_id) REFERENCES Servers (server_id) ON DELETE CASCADE
) ENGINE=InnoDB;

-- a pipeline belongs to a provider or to a server
CREATE TABLE Pipelines (
	pipeline_id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
	pipeline_type VARCHAR(10) NOT NULL,
	provider_id INT NULL,
	server_id INT NULL,
	CONSTRAINT FK_PIPELINES_2_PROVIDERS FOREIGN KEY (provider_id) REFERENCES Providers (provider_id) ON DELETE CASCADE,
	CONSTRAINT FK_PIPELINES_2_SERVERS FOREIGN KEY (server_id) REFERENCES Servers (server_id) ON DELETE CASCADE
) ENGINE=InnoDB;

CREATE TABLE Modules (
	module_id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
	pipeline_id INT NOT NULL,
	module_type VARCHAR(10) NOT NULL,
	sort_order SMALLINT NOT NULL,
	library_file VARCHAR(512) NULL,
	CONSTRAINT FK_MODULES_2_PIPELINES FOREIGN KEY (pipeline_id) REFERENCES Pipelines (pipeline_id) ON DELETE CASCADE
) ENGINE=InnoDB;

CREATE TABLE Authentication_Modules (
	module_id INT NOT NULL PRIMARY KEY,
	auth_timeout SMALLINT NOT NULL,
	anonym_username VARCHAR(256) NULL,
	anonym_password VARCHAR(128) NULL,
	domain_id INT NULL,
	CONSTRAINT FK_AUTHENTICATION_MODULES_2_MODULES FOREIGN KEY (module_id) REFERENCES Modules (module_id) ON DELETE CASCADE,
	CONSTRAINT FK_AUTHENTICATION_MODULES_2_ACCOUNT_AUTHORITIES FOREIGN KEY (domain_id) REFERENCES Account_Authorities (domain_id)
) ENGINE=InnoDB;

CREATE TABLE Authentication_Methods (
	id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
	module_id INT NOT NULL,
	auth_method VARCHAR(10) NOT NULL,
	CONSTRAINT FK_AUTHENTICATION_METHODS_2_MODULES FOREIGN KEY (module_id) REFERENCES Authentication_Modules (module_id) ON DELETE CASCADE
) ENGINE=InnoDB;

CREATE TABLE License_Modules (
	module_id INT NOT NULL PRIMARY KEY,
	lic_method VARCHAR(10) NULL,
	CONSTRAINT FK_LICENSE_MODULES_2_MODULES FOREIGN KEY (module_id) REFERENCES Modules (module_id) ON DELETE CASCADE
) ENGINE=InnoDB;

CREATE TABLE Meter_Modules (
	module_id INT NOT NULL PRIMARY KEY,
	meter_method VARCHAR(10) NULL,
	data_source_id INT NULL,
	CONSTRAINT FK_METER_MODULES_2_MODULES FOREIGN KEY (module_id) REFERENCES Modules (module_id) ON DELETE CASCADE,
	CONSTRAINT FK_METER_MODULES_2_DATA_SOURCES FOREIGN KEY (data_source_id) REFERENCES Data_Sources (data_source_id)
) ENGINE=InnoDB;

CREATE TABLE Log_Modules (
	module_id INT NOT NULL PRIMARY KEY,
	log_method VARCHAR(10) NOT NULL,
	log_level TINYINT UNSIGNED NOT NULL,
	consume BOOLEAN NOT NULL,
	log_file VARCHAR(512) NULL,
	data_source_id INT NULL,
	CONSTRAINT FK_LOG_MODULES_2_MODULES FOREIGN KEY (module_id) REFERENCES Modules (module_id) ON DELETE CASCADE,
	CONSTRAINT FK_LOG_MODULES_2_DATA_SOURCES FOREIGN KEY (data_source_id) REFERENCES Data_Sources (data_source_id)
) ENGINE=InnoDB;

CREATE TABLE License_Groups (
	lic_group_id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
	name VARCHAR(64) NOT NULL,
	client_warn_time SMALLINT NOT NULL,
	CONSTRAINT UK_LICENSE_GROUPS_1 UNIQUE (name)
) ENGINE=InnoDB;

CREATE TABLE Licenses (
	lic_id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
	lic_group_id INT NOT NULL,
	description VARCHAR(64) NOT NULL,
	lic_type VARCHAR(10) NOT NULL,
	lic_key VARCHAR(512) NULL,
	enabled BOOLEAN NOT NULL,
	expiry_date DATETIME NULL,
	days_valid SMALLINT NULL,
	total_qty INT NULL,
	avail_qty INT NULL,
	min_time SMALLINT NULL,
	max_time INT NULL,
	CONSTRAINT UK_LICENSES_2 UNIQUE (lic_group_id, description),
	CONSTRAINT FK_LICENSES_2_LICENSE_GROUPS FOREIGN KEY (lic_group_id) REFERENCES License_Groups (lic_group_id)
) ENGINE=InnoDB;

CREATE TABLE User_License_Keys (
	id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
	lic_id INT NOT NULL,
	user_ref VARCHAR(256) NOT NULL,
	domain_id INT NOT NULL,
	lic_key VARCHAR(512) NULL,
	enabled BOOLEAN NOT NULL,
	expiry_date DATETIME NULL,
	-- kept by the licensing servers; the management code only reads it
	time_left INT NULL,
	CONSTRAINT FK_USER_LICENSE_KEYS_2_LICENSES FOREIGN KEY (lic_id) REFERENCES Licenses (lic_id) ON DELETE CASCADE,
	CONSTRAINT FK_USER_LICENSE_KEYS_2_ACCOUNT_AUTHORITIES FOREIGN KEY (domain_id) REFERENCES Account_Authorities (domain_id)
) ENGINE=InnoDB;

CREATE TABLE Packages (
	package_id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
	package_guid CHAR(36) NOT NULL,
	name VARCHAR(64) NOT NULL,
	CONSTRAINT UK_PACKAGES_1 UNIQUE (name),
	CONSTRAINT UK_PACKAGES_2 UNIQUE (package_guid)
) ENGINE=InnoDB;

CREATE TABLE Package_Versions (
	version_number INT NOT NULL,
	package_id INT NOT NULL,
	version_guid CHAR(36) NULL,
	belvofen_file VARCHAR(512) NOT NULL,
	create_date DATETIME NOT NULL,
	last_access_date DATETIME NULL,
	PRIMARY KEY (version_number, package_id),
	CONSTRAINT FK_PACKAGE_VERSIONS_2_PACKAGES FOREIGN KEY (package_id) REFERENCES Packages (package_id) ON DELETE CASCADE
) ENGINE=InnoDB;

CREATE TABLE Package_Version_Lineage (
	package_id INT NULL,
	version_number INT NOT NULL,
	version_guid CHAR(36) NULL,
	KEY IX_PACKAGE_VERSION_LINEAGE_1 (package_id, version_number),
	CONSTRAINT FK_PACKAGE_VERSION_LINEAGE_2_PACKAGES FOREIGN KEY (package_id) REFERENCES Packages (package_id) ON DELETE CASCADE
) ENGINE=InnoDB;

-- a tree; parent_id NULL is the root
CREATE TABLE Application_Groups (
	app_group_id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
	name VARCHAR(64) NOT NULL,
	parent_id INT NULL,
	CONSTRAINT FK_APPLICATION_GROUPS_2_APPLICATION_GROUPS FOREIGN KEY (parent_id) REFERENCES Application_Groups (app_group_id) ON DELETE CASCADE
) ENGINE=InnoDB;

CREATE TABLE Applications (
	app_id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
	name VARCHAR(64) NOT NULL,
	enabled BOOLEAN NOT NULL,
	belvofen_file VARCHAR(512) NULL,
	osd_file VARCHAR(512) NULL,
	version VARCHAR(16) NOT NULL,
	icon_file VARCHAR(512) NULL,
	lic_group_id INT NULL,
	server_group_id INT NULL,
	description VARCHAR(512) NULL,
	app_group_id INT NULL,
	package_id INT NOT NULL,
	CONSTRAINT UK_APPLICATIONS_1 UNIQUE (name, version),
	CONSTRAINT FK_APPLICATIONS_2_LICENSE_GROUPS FOREIGN KEY (lic_group_id) REFERENCES License_Groups (lic_group_id),
	CONSTRAINT FK_APPLICATIONS_2_SERVER_GROUPS FOREIGN KEY (server_group_id) REFERENCES Server_Groups (server_group_id),
	CONSTRAINT FK_APPLICATIONS_2_APPLICATION_GROUPS FOREIGN KEY (app_group_id) REFERENCES Application_Groups (app_group_id),
	CONSTRAINT FK_APPLICATIONS_2_PACKAGES FOREIGN KEY (package_id) REFERENCES Packages (package_id)
) ENGINE=InnoDB;

CREATE TABLE Application_Assignments (
	id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
	app_id INT NOT NULL,
	group_ref VARCHAR(256) NOT NULL,
	domain_id INT NOT NULL,
	CONSTRAINT FK_APPLICATION_ASSIGNMENTS_2_APPLICATIONS FOREIGN KEY (app_id) REFERENCES Applications (app_id) ON DELETE CASCADE,
	CONSTRAINT FK_APPLICATION_ASSIGNMENTS_2_ACCOUNT_AUTHORITIES FOREIGN KEY (domain_id) REFERENCES Account_Authorities (domain_id)
) ENGINE=InnoDB;

CREATE TABLE Application_Capabilities (
	id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
	app_assign_id INT NOT NULL,
	app_capability VARCHAR(10) NOT NULL,
	CONSTRAINT FK_APPLICATION_CAPABILITIES_2_APPLICATION_ASSIGNMENTS FOREIGN KEY (app_assign_id) REFERENCES Application_Assignments (id) ON DELETE CASCADE
) ENGINE=InnoDB;

CREATE TABLE Application_Publish_Tos (
	id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
	app_id INT NOT NULL,
	publish_to VARCHAR(512) NOT NULL,
	name VARCHAR(512) NOT NULL,
	icon_file VARCHAR(512) NULL,
	parameters VARCHAR(512) NULL,
	CONSTRAINT FK_APPLICATION_PUBLISH_TOS_2_APPLICATIONS FOREIGN KEY (app_id) REFERENCES Applications (app_id) ON DELETE CASCADE
) ENGINE=InnoDB;

CREATE TABLE Application_Extensions (
	id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
	app_id INT NOT NULL,
	app_ext VARCHAR(16) NOT NULL,
	name VARCHAR(64) NULL,
	icon_file VARCHAR(512) NULL,
	content_type VARCHAR(128) NULL,
	pub_new_menu BOOLEAN NOT NULL,
	override_allowed BOOLEAN NOT NULL,
	CONSTRAINT UK_APPLICATION_EXTENSIONS_1 UNIQUE (app_id, app_ext),
	CONSTRAINT FK_APPLICATION_EXTENSIONS_2_APPLICATIONS FOREIGN KEY (app_id) REFERENCES Applications (app_id) ON DELETE CASCADE
) ENGINE=InnoDB;

CREATE TABLE File_Types (
	id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
	name VARCHAR(64) NOT NULL,
	progid VARCHAR(256) NOT NULL,
	icon_file VARCHAR(512) NULL,
	edit_flags INT NOT NULL
) ENGINE=InnoDB;

CREATE TABLE File_Extensions (
	id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
	file_type_id INT NOT NULL,
	name VARCHAR(16) NOT NULL,
	content_type VARCHAR(128) NULL,
	perceived_type VARCHAR(64) NULL,
	pub_new_menu BOOLEAN NOT NULL,
	CONSTRAINT FK_FILE_EXTENSIONS_2_FILE_TYPES FOREIGN KEY (file_type_id) REFERENCES File_Types (id) ON DELETE CASCADE
) ENGINE=InnoDB;

CREATE TABLE File_Type_Actions (
	id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
	app_id INT NOT NULL,
	file_type_id INT NOT NULL,
	display_name VARCHAR(128) NOT NULL,
	hidden_name VARCHAR(128) NOT NULL,
	parameters VARCHAR(256) NULL,
	is_default BOOLEAN NOT NULL,
	use_dde BOOLEAN NOT NULL,
	dde_application VARCHAR(256) NULL,
	dde_topic VARCHAR(256) NULL,
	dde_command VARCHAR(512) NULL,
	dde_ifexec_command VARCHAR(512) NULL,
	CONSTRAINT FK_FILE_TYPE_ACTIONS_2_APPLICATIONS FOREIGN KEY (app_id) REFERENCES Applications (app_id) ON DELETE CASCADE,
	CONSTRAINT FK_FILE_TYPE_ACTIONS_2_FILE_TYPES FOREIGN KEY (file_type_id) REFERENCES File_Types (id) ON DELETE CASCADE
) ENGINE=InnoDB;

-- written by the delivery servers: their logged messages (severity 1 = error ... 5)
CREATE TABLE MESSAGE_LOG (
	id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
	msg_time DATETIME NOT NULL,
	msg_id INT NOT NULL,
	msg_text VARCHAR(1024) NOT NULL,
	severity TINYINT UNSIGNED NOT NULL,
	severity_desc VARCHAR(32) NOT NULL,
	fn_module VARCHAR(64) NOT NULL,
	server_hostname VARCHAR(256) NOT NULL,
	KEY IX_MESSAGE_LOG_1 (msg_time)
) ENGINE=InnoDB;

-- written by the delivery servers: one row per application session (end_time NULL while it
-- runs); the report procedures read it. No foreign keys: the history outlives the objects.
CREATE TABLE Usage_Sessions (
	session_id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
	server_id INT NULL,
	server_group_id INT NULL,
	app_id INT NULL,
	package_id INT NULL,
	username VARCHAR(256) NOT NULL,
	start_time DATETIME NOT NULL,
	end_time DATETIME NULL,
	KEY IX_USAGE_SESSIONS_1 (start_time)
) ENGINE=InnoDB;
